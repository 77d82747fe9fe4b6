/*
 * Drives the player character. Each frame, Update refreshes isGrounded with a circle overlap test
 * at groundChecker against the thisIsGround layers, then applies arrow-key movement and space-bar
 * jumping. Movement translates the transform directly at speed units per second, flips the sprite
 * to face the direction of travel and sets the isRunning animator flag. Jump adds an upward
 * impulse only while grounded and plays the jump sound. Collisions with Ground or MovingGround
 * tags also mark the player grounded and clear the jump and run flags.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class HotdogMovement : MonoBehaviour
{
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.hotdog = base.GetComponent<Rigidbody2D>();
		this.renderer = base.GetComponent<SpriteRenderer>();
		// This replaces any musicSource assigned in the Inspector with this object's own
		// AudioSource.
		this.musicSource = base.GetComponent<AudioSource>();
	}

	private void Update()
	{
		this.isGrounded = Physics2D.OverlapCircle(this.groundChecker.position, this.RadiusCheck, this.thisIsGround);
		this.Movement();
		this.Jump();
	}

	private void Movement()
	{
		bool isRunning = Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow);
		// If both arrows are held, left wins, because the right-arrow branch only runs in the
		// else.
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			base.transform.Translate(-this.speed * Time.deltaTime, 0f, 0f);
			this.anim.SetBool("isRunning", isRunning);
			this.renderer.flipX = true;
		}
		else
		{
			if (Input.GetKey(KeyCode.RightArrow))
			{
				base.transform.Translate(this.speed * Time.deltaTime, 0f, 0f);
				this.anim.SetBool("isRunning", isRunning);
				this.renderer.flipX = false;
			}
			else
			{
				this.anim.SetBool("isRunning", false);
			}
		}
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "Ground")
		{
			this.isGrounded = true;
			this.anim.SetBool("isJumping", false);
			this.anim.SetBool("isRunning", false);
		}
		if (collision.transform.tag == "MovingGround")
		{
			this.isGrounded = true;
			this.anim.SetBool("isJumping", false);
			this.anim.SetBool("isRunning", false);
		}
	}

	private void Jump()
	{
		bool jumpPressed = Input.GetKeyDown(KeyCode.Space);
		if (jumpPressed && this.isGrounded)
		{
			this.isGrounded = false;
			this.anim.SetBool("isJumping", jumpPressed);
			this.hotdog.AddForce(new Vector2(0f, this.jumpHeight), ForceMode2D.Impulse);
			this.musicSource.PlayOneShot(this.jumpSound);
		}
	}

	private Animator anim;

	private Rigidbody2D hotdog;

	private SpriteRenderer renderer;

	public AudioClip jumpSound;

	public AudioSource musicSource;

	private int speed = 10;

	[SerializeField]
	private float jumpHeight = 10f;

	[SerializeField]
	private bool isGrounded;

	public Transform groundChecker;

	[SerializeField]
	private float RadiusCheck;

	public LayerMask thisIsGround;
}
