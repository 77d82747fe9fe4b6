// The host's part: loads the first scene, builds each scene as it loads, plays the commands on standard input a frame at a time and prints the state after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// One frame is 0.02 s of game time, the same step the tests use, so 50 frames make one second.
	/// </summary>
	private const float Frame = 1f / 50f;

	public static void Main()
	{
		// The handler is subscribed before the first load so that scene 0 is built too. Every
		// later LoadScene, such as one that a clicked button makes, builds its scene through the
		// same handler.
		SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene);
		SceneManager.LoadScene(0);
		// One frame runs Start on every built script before the first state is printed.
		Program.Frames(1, KeyCode.None);
		Console.WriteLine(Program.State());
		// Reading stops at the end of input, or once Application.Quit has cleared isPlaying.
		for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A second word that parses as an int is the frame count; anything else gives 1. For
			// example, "right 10" holds the right arrow for 10 frames, and "right x" holds it for
			// one.
			int count = int.TryParse(words.ElementAtOrDefault(1), out int n) ? n : 1;
			switch (words.FirstOrDefault())
			{
				case "right":
				case "left":
				case "wait":
					// "left" becomes LeftArrow by appending Arrow and parsing case-insensitively;
					// wait holds KeyCode.None.
					Program.Frames(count, words[0] == "wait" ? KeyCode.None : Enum.Parse<KeyCode>(words[0] + "Arrow", true));
					break;
				case "jump":
				case "esc":
					// Pressed keys are cleared at the end of each Engine.Step, so a jump or an
					// escape lasts exactly one frame.
					Input.pressed.Add(words[0] == "jump" ? KeyCode.Space : KeyCode.Escape);
					Program.Frames(1, KeyCode.None);
					break;
				case "click":
					Program.Click(words.ElementAtOrDefault(1) ?? "");
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					// continue skips the state print. An empty line also lands here, since
					// FirstOrDefault gives null.
					continue;
			}
			Console.WriteLine(Program.State());
		}
	}

	private static void Frames(int count, KeyCode held)
	{
		Input.held.Add(held);
		for (int i = 0; i < count; i++)
		{
			Engine.Step(Program.Frame);
		}
		Input.held.Clear();
	}

	// A button calls a public method of a script in the scene; a level button that is not interactable does nothing.
	private static void Click(string name)
	{
		// DeclaredOnly matches only methods declared by the script's own class, so inherited
		// public members such as Invoke are never found by name. The first matching script in
		// scene order wins.
		MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null);
		// The button check applies only when an object of that name exists and carries a Button.
		// In LevelSelect, "click LevelTwo" is refused while that button is locked. In MainMenu no
		// such object exists, so GoToScene.LevelTwo runs.
		if (GameObject.Find(name)?.GetComponent<Button>()?.interactable == false || script == null)
		{
			Console.WriteLine("no open button " + name);
			return;
		}
		script.GetType().GetMethod(name).Invoke(script, null);
		// The extra frame runs Start on a scene that the click may have loaded.
		Program.Frames(1, KeyCode.None);
	}

	private static string State()
	{
		string state = $"{SceneManager.GetActiveScene().name} time {Time.timeScale} | panels {Program.Names(Object.FindObjectsOfType<GameObject>().Where(g => g.name.EndsWith("Panel")))}"
			+ $" | buttons {Program.Names(Object.FindObjectsOfType<Button>().Where(b => b.interactable).Select(b => b.gameObject))} | levelAt {PlayerPrefs.GetInt("levelAt")}";
		// Menu scenes have no PlayerManager, so their state stops after levelAt.
		PlayerManager player = Object.FindObjectsOfType<PlayerManager>().FirstOrDefault();
		if (player == null)
		{
			return state;
		}
		// A flag is shown when any active Animator holds it, which covers Haswon on the goal's
		// Animator as well as the player's flags.
		string[] flags = { "isRunning", "isJumping", "IsDead", "Haswon" };
		GameObject enemy = GameObject.Find("Enemy");
		return state + $" | player {Program.X("Player")},{player.transform.position.y:0.##} coins {player.CollectedRiceCoin.text} timer{player.timerTextDisplay.text} health {player.playerHealth}"
			+ $" flags {string.Join(",", flags.Where(f => Object.FindObjectsOfType<Animator>().Any(a => a.GetBool(f))))}"
			+ $" | camera {Program.X("Camera")} background {Program.X("Background")} | ants {Object.FindObjectsOfType<AntScript>().Length}"
			+ $" enemy {(enemy ? Program.X("Enemy") + (enemy.transform.localScale.x > 0f ? " left" : " right") : "gone")} platform {Program.X("Platform")}";
	}

	/// <summary>
	/// Positions print with at most two decimals, so 2.004 prints as 2 and 1.5 as 1.5. The object
	/// must exist, because Find gives null otherwise.
	/// </summary>
	private static string X(string name) => GameObject.Find(name).transform.position.x.ToString("0.##");

	private static string Names(IEnumerable<GameObject> objects) => string.Join(",", objects.Select(g => g.name));
}
