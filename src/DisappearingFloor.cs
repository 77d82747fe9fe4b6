/*
 * Destroys this floor object as soon as a Player-tagged collider enters its trigger.
 */
using System;
using UnityEngine;

public class DisappearingFloor : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.transform.tag.Equals("Player"))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
