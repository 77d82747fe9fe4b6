/*
 * Tracks the player's health, death, collected rice and a level countdown. countDownTimer shows
 * the remaining time and reschedules itself every second with Invoke; at zero it plays a sound,
 * freezes time one second later through TimesUp, and raises the restart flags. TakeDamage lowers
 * health and calls playerKill when health reaches exactly 0. playerKill plays the death sound,
 * sets Dead so that Update starts the death animation and disables HotdogMovement, and shows the
 * game over panel after two seconds. FixedUpdate zeroes the rice count and refills the timer while
 * the restart flags are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.hotdogMovement = base.GetComponent<HotdogMovement>();
		this.musicSource = base.GetComponent<AudioSource>();
		this.gameOverPanel.gameObject.SetActive(false);
		// collectedRice is static, so the count carries over from earlier scenes unless a restart
		// flag has zeroed it.
		this.CollectedRiceCoin.text = PlayerManager.collectedRice.ToString("0");
		this.countDownTimer();
	}

	private void Update()
	{
		if (this.Dead)
		{
			this.anim.SetBool("IsDead", true);
			this.hotdogMovement.enabled = false;
		}
	}

	private void FixedUpdate()
	{
		this.RestartRiceCount();
		this.restartCount();
	}

	private void RestartRiceCount()
	{
		if (this.restartCoin)
		{
			PlayerManager.collectedRice = 0;
		}
	}

	private void countDownTimer()
	{
		if (PlayerManager.countDownStartValue > 0)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(PlayerManager.countDownStartValue);
			// For example, 900 seconds displays as 15 : 0, because the seconds are not
			// zero-padded.
			this.timerTextDisplay.GetComponent<TextMeshProUGUI>().text = " " + timeSpan.Minutes + " : " + timeSpan.Seconds;
			// countDownStartValue is static, so the remaining time also carries across scene
			// loads.
			PlayerManager.countDownStartValue--;
			base.Invoke("countDownTimer", 1f);
		}
		else
		{
			this.musicSource.PlayOneShot(this.endTimeSound);
			base.StartCoroutine(this.TimesUp());
			this.restartCount();
			this.restartCoin = true;
			this.restartTime = true;
		}
	}

	public void restartCount()
	{
		if (this.restartTime)
		{
			PlayerManager.countDownStartValue = 900;
		}
	}

	private IEnumerator TimesUp()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0f;
		this.gameOverPanel.gameObject.SetActive(true);
	}

	public void TakeDamage(int damage)
	{
		this.playerHealth -= damage;
		Debug.Log("Damage taken");
		// Two 50-point hits from CollisionDmg take the default health of 100 to 0.
		if (this.playerHealth == 0)
		{
			this.playerKill();
		}
	}

	public void playerKill()
	{
		this.musicSource.PlayOneShot(this.deathSound);
		this.startCount = true;
		this.Dead = true;
		this.restartCoin = true;
		base.StartCoroutine(this.PlayerIsKilled());
	}

	private IEnumerator PlayerIsKilled()
	{
		yield return new WaitForSeconds(2f);
		this.musicSource.PlayOneShot(this.triggerSound);
		this.gameOverPanel.gameObject.SetActive(true);
		this.restartTime = true;
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.transform.tag == "Rice")
		{
			PlayerManager.collectedRice++;
			this.musicSource.PlayOneShot(this.collectSound);
			this.CollectedRiceCoin.text = PlayerManager.collectedRice.ToString();
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	public int playerHealth = 100;

	private bool startCount;

	private bool Dead;

	private Animator anim;

	[SerializeField]
	private float timer = 2f;

	private HotdogMovement hotdogMovement;

	public GameObject gameOverPanel;

	public AudioClip deathSound;

	public AudioClip triggerSound;

	public AudioClip endTimeSound;

	public AudioClip collectSound;

	public AudioSource musicSource;

	public TextMeshProUGUI CollectedRiceCoin;

	private static int collectedRice = 0;

	private bool restartCoin;

	public TextMeshProUGUI timerTextDisplay;

	public static int countDownStartValue = 900;

	private bool restartTime;
}
