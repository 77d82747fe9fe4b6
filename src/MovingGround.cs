/*
 * Moves a platform back and forth between pos1 and pos2 at speed, starting toward startPos, and
 * parents a Player-tagged object to it on contact so the player rides along.
 */
using UnityEngine;

public class MovingGround : MonoBehaviour
{
	private void Start()
	{
		this.nextPos = this.startPos.position;
	}

	private void Update()
	{
		this.MoveGround();
	}

	private void MoveGround()
	{
		// MoveTowards stops exactly on a target once it is within one step, so these equality
		// checks fire on arrival and reverse the direction.
		if (base.transform.position == this.pos1.position)
		{
			this.nextPos = this.pos2.position;
		}
		if (base.transform.position == this.pos2.position)
		{
			this.nextPos = this.pos1.position;
		}
		base.transform.position = Vector3.MoveTowards(base.transform.position, this.nextPos, this.speed * Time.deltaTime);
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			collision.gameObject.transform.SetParent(base.gameObject.transform);
		}
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
		collision.gameObject.transform.parent = null;
	}

	public Transform pos1;

	public Transform pos2;

	public float speed;

	public Transform startPos;

	private Vector3 nextPos;
}
