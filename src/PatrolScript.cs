/*
 * Walks an enemy at a constant horizontal velocity and turns it around based on two raycasts along
 * dir against the Ricecoin layers. Update casts from WallChecker over range and from GroundChecker
 * over range2, and FixedUpdate applies speed to the Rigidbody2D while keeping its vertical
 * velocity. Flip mirrors the sprite, and speed and dir are negated together so that facing, motion
 * and ray direction stay matched. Touching a Bounds-tagged object destroys the enemy.
 */
using System;
using UnityEngine;

public class PatrolScript : MonoBehaviour
{
	private void Start()
	{
		this.rb = base.GetComponent<Rigidbody2D>();
	}

	private void Update()
	{
		Debug.DrawRay(this.WallChecker.position, this.dir * this.range);
		Debug.DrawRay(this.GroundChecker.position, this.dir * this.range);
		RaycastHit2D wallHit = Physics2D.Raycast(this.WallChecker.position, this.dir, this.range, this.Ricecoin);
		RaycastHit2D groundHit = Physics2D.Raycast(this.GroundChecker.position, this.dir, this.range2, this.Ricecoin);
		// The enemy turns when the ground ray hits and the wall ray hits a Ground-tagged collider,
		// or when neither ray hits anything.
		if (groundHit)
		{
			if (wallHit.collider != null && wallHit.collider.CompareTag("Ground"))
			{
				this.Flip();
				this.speed *= -1f;
				this.dir *= -1f;
			}
		}
		else
		{
			if (!wallHit)
			{
				this.Flip();
				this.speed *= -1f;
				this.dir *= -1f;
			}
		}
	}

	private void FixedUpdate()
	{
		this.rb.velocity = new Vector2(this.speed, this.rb.velocity.y);
	}

	private void Flip()
	{
		Vector3 localScale = base.transform.localScale;
		localScale.x *= -1f;
		base.transform.localScale = localScale;
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "Bounds")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public Transform GroundChecker;

	public Transform WallChecker;

	private Vector2 dir = new Vector2(-1f, 0f);

	[SerializeField]
	private float range;

	[SerializeField]
	private float range2;

	[SerializeField]
	private float speed;

	[SerializeField]
	private LayerMask Ricecoin;

	private Rigidbody2D rb;
}
