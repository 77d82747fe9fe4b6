/*
 * Makes this object's sprite visible when any collider enters its trigger or when a Player-tagged
 * object collides with it.
 */
using UnityEngine;

public class ReappearingTrap : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		base.GetComponent<SpriteRenderer>().enabled = true;
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "Player")
		{
			base.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
