// One test a job of the game, each through the scripts as a level joins them on the engine stand-in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// collectedRice is a private static of PlayerManager. It outlives scene loads, so the tests
	/// read and reset it by reflection.
	/// </summary>
	private static readonly FieldInfo Rice = typeof(PlayerManager).GetField("collectedRice", BindingFlags.NonPublic | BindingFlags.Static);

	/// <summary>
	/// This writer captures everything printed during a test, including the stub's "[sound]" lines,
	/// for Sounds to count.
	/// </summary>
	private readonly StringWriter console = new StringWriter();

	/// <summary>
	/// Subscribing in the static constructor adds the scene builder once. xUnit constructs the
	/// class anew for each test, so subscribing in an instance constructor would stack one handler
	/// per test and build each scene repeatedly.
	/// </summary>
	static JobTests()
	{
		SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene);
	}

	/// <summary>
	/// Time scale, PlayerPrefs, the countdown start and the rice count are statics that survive
	/// between tests, so each test resets them first.
	/// </summary>
	public JobTests()
	{
		Console.SetOut(this.console);
		Time.timeScale = 1f;
		PlayerPrefs.DeleteAll();
		PlayerManager.countDownStartValue = 900;
		JobTests.Rice.SetValue(null, 0);
	}

	/// <summary>
	/// LoadScene builds the scene synchronously through sceneLoaded. The one frame then runs Start
	/// on its scripts before the test acts.
	/// </summary>
	private GameObject Level(string name = "Level1")
	{
		SceneManager.LoadScene(name);
		this.Frames(1);
		return GameObject.Find("Player");
	}

	/// <summary>
	/// Input.pressed is cleared at the end of the step, so the key is down for exactly one frame.
	/// </summary>
	private void Press(KeyCode key)
	{
		Input.pressed.Add(key);
		this.Frames(1);
	}

	private T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	private bool Flag(string name)
	{
		return this.Find<Animator>("Player").GetBool(name);
	}

	private float X(string name)
	{
		return GameObject.Find(name).transform.position.x;
	}

	/// <summary>
	/// Whole lines are compared, so a clip name counts only its own lines. The count covers
	/// everything printed since the test began.
	/// </summary>
	private int Sounds(string clip)
	{
		return this.console.ToString().Split(Environment.NewLine).Count(line => line == "[sound] " + clip);
	}

	/// <summary>
	/// Held keys are merged, so a test can hold both arrows at once. They are released after the
	/// frames.
	/// </summary>
	private void Frames(int count, params KeyCode[] held)
	{
		Input.held.UnionWith(held);
		for (int i = 0; i < count; i++)
		{
			Engine.Step(0.02f);
		}
		Input.held.Clear();
	}

	/// <summary>
	/// Ten 0.02 s frames at 10 units a second give x 2. With both arrows held for five frames, x
	/// falls back to 1, so left wins and the sprite flips. One frame with no key clears isRunning.
	/// </summary>
	[Fact]
	public void WalkMovesTenUnitsASecondAndTurnsTheSprite()
	{
		this.Level();
		this.Frames(10, KeyCode.RightArrow);
		Assert.Equal(2f, this.X("Player"), 3);
		Assert.True(this.Flag("isRunning"));
		this.Frames(5, KeyCode.LeftArrow, KeyCode.RightArrow);
		Assert.Equal(1f, this.X("Player"), 3);
		Assert.True(this.Find<SpriteRenderer>("Player").flipX);
		this.Frames(1);
		Assert.False(this.Flag("isRunning"));
	}

	/// <summary>
	/// Gravity scale 2 takes about 0.39 off the vertical speed each frame. So the speed after the
	/// mid-air press stays below rising minus 0.1 only if that press adds no impulse. Sixty more
	/// frames land the player at y 0.5, his half height above the ground top.
	/// </summary>
	[Fact]
	public void JumpRisesFromTheGroundOnlyAndLandingClearsTheFlag()
	{
		GameObject player = this.Level();
		this.Press(KeyCode.Space);
		Assert.True(this.Flag("isJumping"));
		this.Frames(10);
		float rising = player.GetComponent<Rigidbody2D>().velocity.y;
		this.Press(KeyCode.Space);
		Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.y, 0f, rising - 0.1f);
		Assert.Equal(1, this.Sounds("jump"));
		this.Frames(60);
		Assert.False(this.Flag("isJumping"));
		Assert.Equal(0.5f, player.transform.position.y, 3);
	}

	/// <summary>
	/// Twenty frames at 10 a second bring the player to x 4, over the coins at 3 and 4. The count
	/// lives in a static, so Level2 shows 2.
	/// </summary>
	[Fact]
	public void RiceCoinsAreCountedAndCarryIntoTheNextScene()
	{
		this.Level();
		this.Frames(20, KeyCode.RightArrow);
		Assert.Equal(2, this.Sounds("collect"));
		Assert.Null(GameObject.Find("Rice"));
		this.Level("Level2");
		Assert.Equal("2", this.Find<TextMeshProUGUI>("CoinText").text);
	}

	/// <summary>
	/// Fifty frames are one second, so 900 becomes 899 seconds, shown as 14 minutes 59. With time
	/// scale 0, each frame's deltaTime is 0 and the text stays unchanged.
	/// </summary>
	[Fact]
	public void CountdownTicksInGameTimeOnly()
	{
		this.Level();
		this.Frames(50);
		Assert.Equal(" 14 : 59", this.Find<TextMeshProUGUI>("TimerText").text);
		Time.timeScale = 0f;
		this.Frames(100);
		Assert.Equal(" 14 : 59", this.Find<TextMeshProUGUI>("TimerText").text);
	}

	/// <summary>
	/// Starting from 1 second, the countdown ends within the first 50 frames, and the game stops
	/// within the next 50. The rice count is set to 3 so that its reset to 0 shows.
	/// </summary>
	[Fact]
	public void TimeUpStopsTheGameASecondLaterAndResetsCoinsAndTimer()
	{
		PlayerManager.countDownStartValue = 1;
		this.Level();
		JobTests.Rice.SetValue(null, 3);
		this.Frames(50);
		Assert.Equal(1, this.Sounds("end time"));
		Assert.Equal(1f, Time.timeScale);
		this.Frames(50);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
		Assert.Equal(0, JobTests.Rice.GetValue(null));
		Assert.Equal(900, PlayerManager.countDownStartValue);
	}

	/// <summary>
	/// Sixty frames right put the player at x 12, on the spikes. Making the spikes solid lets the
	/// walk away and back reach them as a collision instead of a trigger. A further TakeDamage at
	/// zero health must not replay the death sound.
	/// </summary>
	[Fact]
	public void EachTouchSolidOrTriggerCostsFiftyAndOnlyReachingZeroKills()
	{
		PlayerManager player = this.Level().GetComponent<PlayerManager>();
		this.Frames(60, KeyCode.RightArrow);
		this.Find<Collider2D>("Spikes").isTrigger = false;
		this.Frames(20, KeyCode.LeftArrow);
		this.Frames(20, KeyCode.RightArrow);
		Assert.Equal(0, player.playerHealth);
		Assert.Equal(1, this.Sounds("death"));
		Assert.True(this.Flag("IsDead"));
		player.TakeDamage(50);
		Assert.Equal(1, this.Sounds("death"));
	}

	/// <summary>
	/// Walking left at 10 a second, the player touches the 1-wide death area at x -6 near x -5,
	/// after about 25 frames. The next 90 frames end about 1.9 s after that, short of the 2 s, and
	/// the last 10 pass it.
	/// </summary>
	[Fact]
	public void DeathAreaKillsAndOpensTheGameOverPanelTwoSecondsLater()
	{
		this.Level();
		JobTests.Rice.SetValue(null, 3);
		this.Frames(30, KeyCode.LeftArrow);
		Assert.Equal(1, this.Sounds("death"));
		Assert.True(this.Flag("IsDead"));
		Assert.False(this.Find<HotdogMovement>("Player").enabled);
		Assert.Equal(0, JobTests.Rice.GetValue(null));
		this.Frames(90);
		Assert.Null(GameObject.Find("GameOverPanel"));
		this.Frames(10);
		Assert.Equal(1, this.Sounds("trigger"));
		Assert.NotNull(GameObject.Find("GameOverPanel"));
	}

	/// <summary>
	/// Fifty frames right take the player to x 10, across the disappearing floor at 8 and onto the
	/// trap at 10.
	/// </summary>
	[Fact]
	public void TouchedTrapsDisappearAndReappear()
	{
		this.Level();
		this.Frames(50, KeyCode.RightArrow);
		Assert.Null(GameObject.Find("DisappearingFloor"));
		Assert.True(this.Find<SpriteRenderer>("ReappearingTrap").enabled);
	}

	/// <summary>
	/// Thirty frames take the player into the spawn trigger at x 6. Stepping out and back in spawns
	/// a second ant, while the first walks 20 frames at speed 3, which is 1.2 units. The last 350
	/// frames, 7 s, give both ants time to cover the 19 units from x 16 to the bounds at -3.
	/// </summary>
	[Fact]
	public void EachEntrySpawnsAnAntThatWalksLeftUntilTheBounds()
	{
		this.Level();
		this.Frames(30, KeyCode.RightArrow);
		float x = Assert.Single(Object.FindObjectsOfType<AntScript>()).transform.position.x;
		this.Frames(10, KeyCode.LeftArrow);
		this.Frames(10, KeyCode.RightArrow);
		Assert.Equal(x - 1.2f, Object.FindObjectsOfType<AntScript>()[0].transform.position.x, 3);
		Assert.Equal(2, Object.FindObjectsOfType<AntScript>().Length);
		this.Frames(350);
		Assert.Empty(Object.FindObjectsOfType<AntScript>());
	}

	/// <summary>
	/// The added Bounds box has no Rigidbody2D of its own. The enemy's body is enough for the stub
	/// to report their contact.
	/// </summary>
	[Fact]
	public void EnemyWalksOnThenTurnsAtTheLedgeAndAtTheWallAndEndsAtTheBounds()
	{
		this.Level();
		Transform enemy = GameObject.Find("Enemy").transform;
		this.Frames(50);
		Assert.Equal(-37f, enemy.position.x, 1);
		this.Frames(100);
		Assert.Equal(-1f, enemy.localScale.x);
		Assert.InRange(enemy.position.x, -39f, -37f);
		this.Frames(200);
		Assert.Equal(-34f, enemy.position.x, 0.1f);
		GameObject bounds = new GameObject("Bounds") { tag = "Bounds" };
		bounds.transform.position = enemy.position + new Vector3(-2f, 0f, 0f);
		bounds.AddComponent<Collider2D>();
		this.Frames(50);
		Assert.Null(GameObject.Find("Enemy"));
	}

	/// <summary>
	/// Placed at y 2.5, the player's bottom rests on the platform top at 1.75 + 0.25 = 2, so the
	/// platform carries him. Walking right for 25 frames moves him 5 units, beyond the platform's
	/// 3-unit width.
	/// </summary>
	[Fact]
	public void PlatformShuttlesAndCarriesThePlayerUntilHeWalksOff()
	{
		GameObject player = this.Level();
		this.Frames(99);
		Assert.Equal(18f, this.X("Platform"));
		this.Frames(150);
		player.transform.position = new Vector3(24f, 2.5f, 0f);
		this.Frames(25);
		Assert.Equal(25f, this.X("Platform"), 3);
		Assert.Equal(25f, this.X("Player"), 3);
		this.Frames(25, KeyCode.RightArrow);
		Assert.Null(player.transform.parent);
	}

	/// <summary>
	/// The camera copies the target's x exactly, and the target is expected near x 20 after 3 s of
	/// walking.
	/// </summary>
	[Fact]
	public void CameraFollowsItsTargetAndPushesRightWhenThePlayerIsFarAhead()
	{
		this.Level();
		this.Frames(150, KeyCode.RightArrow);
		Assert.Equal(20f, this.X("CameraTarget"), 0.3f);
		Assert.Equal(this.X("CameraTarget"), this.X("Camera"));
	}

	[Fact]
	public void BackgroundFollowsByParallaxAndMovesOnAWidthBehindTheCamera()
	{
		this.Level();
		GameObject.Find("CameraTarget").transform.position = new Vector3(25f, 0.5f, 0f);
		this.Frames(3);
		Assert.Equal(22.4f, this.X("Background"), 3);
	}

	/// <summary>
	/// Placed at x 38, the player touches the goal, which spans 39.5 to 40.5, within ten frames.
	/// The next 250 frames are five seconds.
	/// </summary>
	[Fact]
	public void TouchingTheGoalWinsAndOpensTheWinPanelFiveSecondsLater()
	{
		this.Level().transform.position = new Vector3(38f, 0.5f, 0f);
		this.Frames(10, KeyCode.RightArrow);
		Assert.True(this.Find<Animator>("Goal").GetBool("Haswon"));
		this.Frames(250);
		Assert.Equal(1, this.Sounds("win"));
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("WinPanel"));
	}

	/// <summary>
	/// Four presses and one Resume make the five trigger sounds. The press before Resume pauses the
	/// game, and after Resume the next escape must pause again.
	/// </summary>
	[Fact]
	public void EscapeTogglesThePauseAndAfterResumeTheNextEscapePauses()
	{
		this.Level();
		this.Press(KeyCode.Escape);
		Assert.NotNull(GameObject.Find("PausePanel"));
		this.Press(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("PausePanel"));
		this.Press(KeyCode.Escape);
		this.Find<PausedMenu>("PauseMenu").Resume();
		this.Press(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(5, this.Sounds("trigger"));
	}

	/// <summary>
	/// Time is stopped before each click, so the final assertion shows that loading a scene
	/// restarts it. LevelOne loads at once, and an x between 1 and 2 after ten frames shows time
	/// running.
	/// </summary>
	[Fact]
	public void MenuButtonsLoadTheirScenesAndALevelStartsWithTimeRunning()
	{
		this.Level("MainMenu");
		GoToScene buttons = this.Find<GoToScene>("Buttons");
		foreach ((Action click, string scene) in new (Action, string)[] { (buttons.LevelSelect, "LevelSelect"), (buttons.LevelTwo, "Level2"), (buttons.LevelThree, "Level3"), (buttons.GameOver, "GameOver"), (buttons.MainMenu, "MainMenu") })
		{
			Time.timeScale = 0f;
			click();
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0f;
		buttons.LevelOne();
		this.Frames(10, KeyCode.RightArrow);
		Assert.InRange(this.X("Player"), 1f, 2f);
		buttons.ExitGame();
		Assert.False(Application.isPlaying);
	}

	/// <summary>
	/// The win panel's GoToNextLevel is activated and given one frame so that Engine runs its
	/// Start. next keeps pointing at it after the level change, because its methods can still be
	/// called directly.
	/// </summary>
	[Fact]
	public void NextLoadsTheFollowingLevelWithTimeRunningAndSavesProgressThatOnlyGrows()
	{
		this.Level();
		GoToNextLevel next = Object.FindObjectsOfType<Win>()[0].WinPanel.GetComponent<GoToNextLevel>();
		Time.timeScale = 0f;
		next.gameObject.SetActive(true);
		this.Frames(1);
		next.NextButton();
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		Assert.Equal(3, PlayerPrefs.GetInt("levelAt"));
		this.Frames(10, KeyCode.RightArrow);
		Assert.InRange(this.X("Player"), 1f, 2f);
		PlayerPrefs.SetInt("levelAt", 5);
		next.NextButton();
		Assert.Equal(5, PlayerPrefs.GetInt("levelAt"));
		next.DeleteProgress();
		Assert.Equal(0, PlayerPrefs.GetInt("levelAt"));
	}

	/// <summary>
	/// The scene is loaded again after saving, so a new LevelSelection reads the saved level.
	/// </summary>
	[Fact]
	public void LevelSelectOpensTheButtonsUpToTheSavedLevel()
	{
		this.Level("LevelSelect");
		Assert.Equal(new[] { true, false, false }, Object.FindObjectsOfType<LevelSelection>()[0].lvlButtons.Select(b => b.interactable));
		PlayerPrefs.SetInt("levelAt", 3);
		this.Level("LevelSelect");
		Assert.Equal(new[] { true, true, false }, Object.FindObjectsOfType<LevelSelection>()[0].lvlButtons.Select(b => b.interactable));
	}
}
