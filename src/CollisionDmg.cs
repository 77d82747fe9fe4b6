/*
 * Deals 50 damage through the PlayerManager of a Player-tagged object, whether it touches this
 * object as a solid collider or as a trigger.
 */
using UnityEngine;

public class CollisionDmg : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D c)
	{
		if (c.transform.tag == "Player")
		{
			c.transform.gameObject.GetComponent<PlayerManager>().TakeDamage(50);
		}
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		if (c.transform.tag == "Player")
		{
			c.transform.gameObject.GetComponent<PlayerManager>().TakeDamage(50);
		}
	}
}
