/*
 * Button handlers that load scenes by name or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{
	public void LevelOne()
	{
		SceneManager.LoadScene("Level1");
	}

	public void LevelTwo()
	{
		SceneManager.LoadScene("Level2");
	}

	public void LevelThree()
	{
		SceneManager.LoadScene("Level3");
	}

	public void MainMenu()
	{
		// Time.timeScale carries over between scenes, and the pause, win and time-out screens set
		// it to 0, so it is reset to 1 before loading.
		Time.timeScale = 1f;
		SceneManager.LoadScene("MainMenu");
	}

	public void LevelSelect()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("LevelSelect");
	}

	public void GameOver()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("GameOver");
	}

	public void ExitGame()
	{
		Application.Quit();
	}
}
