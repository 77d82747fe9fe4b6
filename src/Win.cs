/*
 * On a Player-tagged collision, sets the Haswon animator flag, then after five seconds plays the
 * win sound, stops time and shows the win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Win : MonoBehaviour
{
	private void Start()
	{
		this.animation.GetComponent<Animator>();
		this.musicSource = base.GetComponent<AudioSource>();
		this.WinPanel.gameObject.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "Player")
		{
			this.animation.SetBool("Haswon", true);
			base.StartCoroutine(this.Winner());
		}
	}

	private IEnumerator Winner()
	{
		// WaitForSeconds uses scaled time, so pausing during these five seconds delays the win
		// panel.
		yield return new WaitForSeconds(5f);
		this.musicSource.PlayOneShot(this.winSound);
		// Time.timeScale stays 0 until Resume, a menu button, or the next level's PausedMenu.
		Time.timeScale = 0f;
		this.WinPanel.gameObject.SetActive(true);
	}

	[SerializeField]
	private Animator animation;

	public AudioClip winSound;

	public AudioSource musicSource;

	public GameObject WinPanel;
}
