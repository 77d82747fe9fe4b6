/*
 * Slides the object left at speed units per second each frame and destroys it when it touches a
 * Bounds-tagged collider.
 */
using System;
using UnityEngine;

public class AntScript : MonoBehaviour
{
	private void Update()
	{
		base.transform.Translate(Vector2.left * this.speed * Time.deltaTime);
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "Bounds")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	[SerializeField]
	private float speed;
}
