/*
 * Loads the next scene by build index and stores the highest index reached in the levelAt
 * preference, which LevelSelection reads to unlock its buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoToNextLevel : MonoBehaviour
{
	private void Start()
	{
		this.nextSceneLoad = SceneManager.GetActiveScene().buildIndex + 1;
	}

	public void NextButton()
	{
		SceneManager.LoadScene(this.nextSceneLoad);
		if (this.nextSceneLoad > PlayerPrefs.GetInt("levelAt"))
		{
			PlayerPrefs.SetInt("levelAt", this.nextSceneLoad);
		}
	}

	public void DeleteProgress()
	{
		// This also erases levelAt, so LevelSelection falls back to its default of 2.
		PlayerPrefs.DeleteAll();
	}

	public int nextSceneLoad;
}
