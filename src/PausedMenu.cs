using UnityEngine;

public class PausedMenu : MonoBehaviour
{
	private void Start()
	{
		this.pausePanel.gameObject.SetActive(false);
		this.howPanel.gameObject.SetActive(false);
		this.isPaused = false;
		Time.timeScale = 1f;
		this.musicSource = base.GetComponent<AudioSource>();
	}

	private void Update()
	{
		bool keyDown = Input.GetKeyDown("escape");
		if (keyDown)
		{
			this.PauseDetail();
			Debug.Log("Menu");
		}
	}

	private void PauseDetail()
	{
		// Escape toggles the state, and GamePaused and Resume then play the trigger sound.
		this.isPaused = !this.isPaused;
		bool flag = this.isPaused;
		if (flag)
		{
			this.GamePaused();
		}
		else
		{
			bool flag2 = !this.isPaused;
			if (flag2)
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
