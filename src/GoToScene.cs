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
		SceneManager.LoadScene("MainMenu");
	}

	public void LevelSelect()
	{
		SceneManager.LoadScene("LevelSelect");
	}

	public void GameOver()
	{
		SceneManager.LoadScene("GameOver");
	}

	public void ExitGame()
	{
		Application.Quit();
	}
}
