/*
 * Places a background tile at startpos plus the camera's x times parallexEffect, and moves
 * startpos one sprite width ahead or back once the camera's relative travel passes the tile.
 */
using UnityEngine;

public class RepeatingBg : MonoBehaviour
{
	private void Start()
	{
		this.startpos = base.transform.position.x;
		this.length = base.GetComponent<SpriteRenderer>().bounds.size.x;
	}

	private void FixedUpdate()
	{
		// For example, with parallexEffect 0.5 and camera x at 40, movedX is 20 and the tile sits
		// at startpos + 20.
		float movedX = this.cam.transform.position.x * (1f - this.parallexEffect);
		float offsetX = this.cam.transform.position.x * this.parallexEffect;
		base.transform.position = new Vector3(this.startpos + offsetX, base.transform.position.y, base.transform.position.z);
		if (movedX > this.startpos + this.length)
		{
			this.startpos += this.length;
		}
		else
		{
			if (movedX < this.startpos - this.length)
			{
				this.startpos -= this.length;
			}
		}
	}

	private float length;

	private float startpos;

	public GameObject cam;

	public float parallexEffect;
}
