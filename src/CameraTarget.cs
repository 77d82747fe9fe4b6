/*
 * Moves this object toward Target at up to speed units per second, and pushes it right at
 * cameraSpeed while the player is more than RangeDif ahead.
 */
using UnityEngine;

public class CameraTarget : MonoBehaviour
{
	private void Start()
	{
		this.Player = GameObject.Find("Player").transform;
	}

	private void Update()
	{
		float d = this.speed * Time.deltaTime;
		base.transform.position = Vector3.MoveTowards(base.transform.position, this.Target.position, d);
		// This check runs after MoveTowards, so in that frame the rightward push is added on top
		// of the step toward Target.
		if (this.Player.transform.position.x > base.transform.position.x + this.RangeDif)
		{
			base.transform.position = new Vector3(base.transform.position.x + this.cameraSpeed * Time.deltaTime, base.transform.position.y, base.transform.position.z);
		}
	}

	private float speed = 5f;

	public Transform Target;

	public float RangeDif = 10f;

	public float cameraSpeed;

	private Transform Player;
}
