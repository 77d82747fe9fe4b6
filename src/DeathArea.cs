/*
 * Kills the player on contact, by trigger or by solid collision, by logging a warning and calling
 * playerKill on the object named Player rather than on the object that touched.
 */
using System;
using UnityEngine;

public class DeathArea : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.transform.tag.Equals("Player"))
		{
			Debug.LogWarning("Player Death!!!");
			GameObject.Find("Player").GetComponent<PlayerManager>().playerKill();
		}
	}

	private void OnCollisionEnter2D(Collision2D c)
	{
		if (c.transform.tag.Equals("Player"))
		{
			Debug.LogWarning("Player Death!!!");
			GameObject.Find("Player").GetComponent<PlayerManager>().playerKill();
		}
	}
}
