// One test a job of the game, each through the scripts as a level joins them on the engine stand-in.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	private readonly StringWriter console = new StringWriter();

	static JobTests()
	{
		SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene);
	}

	public JobTests()
	{
		Console.SetOut(this.console);
		Time.timeScale = 1f;
		PlayerPrefs.DeleteAll();
		PlayerManager.countDownStartValue = 900;
		typeof(PlayerManager).GetField("collectedRice", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	private static GameObject Level(string name = "Level1")
	{
		SceneManager.LoadScene(name);
		JobTests.Frames(1);
		return GameObject.Find("Player");
	}

	private static void Frames(int count, params KeyCode[] held)
	{
		Input.held.UnionWith(held);
		for (int i = 0; i < count; i++)
		{
			Engine.Step(0.02f);
		}
		Input.held.Clear();
	}

	[Fact]
	public void WalkMovesTenUnitsASecondAndTurnsTheSprite()
	{
		GameObject player = JobTests.Level();
		JobTests.Frames(10, KeyCode.RightArrow);
		Assert.Equal(2f, player.transform.position.x, 3);
		Assert.False(player.GetComponent<SpriteRenderer>().flipX);
		Assert.True(player.GetComponent<Animator>().GetBool("isRunning"));
		JobTests.Frames(5, KeyCode.LeftArrow, KeyCode.RightArrow);
		Assert.Equal(1f, player.transform.position.x, 3);
		Assert.True(player.GetComponent<SpriteRenderer>().flipX);
		JobTests.Frames(1);
		Assert.False(player.GetComponent<Animator>().GetBool("isRunning"));
	}
}
