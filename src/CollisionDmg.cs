using UnityEngine;

public class CollisionDmg : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D c)
	{
		bool flag = c.transform.tag == "Player";
		if (flag)
		{
			// Each contact costs 50; TakeDamage only reacts when health hits exactly 0, so from
			// 100 that is two hits.
			c.transform.gameObject.GetComponent<PlayerManager>().TakeDamage(50);
		}
	}

	private void OnTriggerEnter2D(Collider2D c)
	{
		bool flag = c.transform.tag == "Player";
		if (flag)
		{
			c.transform.gameObject.GetComponent<PlayerManager>().TakeDamage(50);
		}
	}
}
