/*
 * Toggles a pause panel with the Escape key. PauseDetail flips isPaused, then either calls
 * GamePaused, which sets timeScale to 0 and shows the panel, or calls Resume, which restores
 * timeScale to 1 and hides both panels. Each change plays triggerSound.
 */
using UnityEngine;

public class PausedMenu : MonoBehaviour
{
	private void Start()
	{
		this.pausePanel.gameObject.SetActive(false);
		this.howPanel.gameObject.SetActive(false);
		this.isPaused = false;
		// Start sets timeScale back to 1, so a scene loaded while time was stopped runs normally.
		Time.timeScale = 1f;
		this.musicSource = base.GetComponent<AudioSource>();
	}

	private void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			this.PauseDetail();
			Debug.Log("Menu");
		}
	}

	private void PauseDetail()
	{
		this.isPaused = !this.isPaused;
		if (this.isPaused)
		{
			this.GamePaused();
		}
		else
		{
			if (!this.isPaused)
			{
				this.Resume();
			}
		}
	}

	/// <summary>
	/// Called by Escape and directly from UI, Resume clears isPaused, so the next Escape pauses.
	/// </summary>
	public void Resume()
	{
		this.isPaused = false;
		Time.timeScale = 1f;
		this.pausePanel.gameObject.SetActive(false);
		this.howPanel.gameObject.SetActive(false);
		this.musicSource.PlayOneShot(this.triggerSound);
	}

	public void GamePaused()
	{
		Time.timeScale = 0f;
		this.pausePanel.gameObject.SetActive(true);
		this.musicSource.PlayOneShot(this.triggerSound);
	}

	public bool isPaused;

	public AudioClip triggerSound;

	public AudioSource musicSource;

	public GameObject pausePanel;

	public GameObject howPanel;
}
