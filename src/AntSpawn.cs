/*
 * Spawns one ant prefab at the spawn point, unrotated, each time a Player-tagged collider enters
 * this trigger.
 */
using System;
using UnityEngine;

public class AntSpawn : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.transform.tag == "Player")
		{
			UnityEngine.Object.Instantiate<GameObject>(this.antPrefab, this.spawnpoint.position, Quaternion.identity);
		}
	}

	public GameObject antPrefab;

	public Transform spawnpoint;
}
