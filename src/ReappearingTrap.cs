using UnityEngine;

public class ReappearingTrap : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		// Any trigger entry shows the sprite, not just the player's.
		base.GetComponent<SpriteRenderer>().enabled = true;
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		bool flag = collision.transform.tag == "Player";
		if (flag)
		{
			base.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
