// Builds each scene's objects from the real scripts, with the fields that Unity's inspector would hold.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Runs from sceneLoaded after LoadScene has cleared the old objects. Every scene gets a
	/// Buttons object with GoToScene, so its button methods can be clicked by name.
	/// </summary>
	public static void Build(Scene scene)
	{
		GameObject buttons = new GameObject("Buttons");
		buttons.AddComponent<GoToScene>();
		if (scene.name == "MainMenu")
		{
			buttons.AddComponent<GoToNextLevel>();
		}
		if (scene.name == "LevelSelect")
		{
			LevelSelection selection = buttons.AddComponent<LevelSelection>();
			// The button objects share the names of GoToScene's LevelOne, LevelTwo and LevelThree
			// methods, so Program.Click finds them and honours their interactable flag.
			selection.lvlButtons = new[] { new GameObject("LevelOne").AddComponent<Button>(), new GameObject("LevelTwo").AddComponent<Button>(), new GameObject("LevelThree").AddComponent<Button>() };
		}
		// Level1, Level2 and so on get the level layout. LevelSelect also starts with "Level", so
		// it is excluded explicitly.
		if (scene.name.StartsWith("Level") && scene.name != "LevelSelect")
		{
			Scenes.Level();
		}
	}

	// The player starts at x 0 on ground whose top is y 0; walking right meets the coins, the ant spawn, the traps, the platform and the goal, walking left the death area.
	private static void Level()
	{
		// A 1 by 1 box centred at y 0.5 stands with its bottom on the ground top at y 0.
		GameObject player = Scenes.Box("Player", 0f, 0.5f, 1f, 1f, "Player");
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Animator>();
		// Gravity scale 2 doubles the stub's -9.81, so a body loses about 0.39 of vertical speed
		// each 0.02 s frame.
		player.AddComponent<Rigidbody2D>().gravityScale = 2f;
		player.AddComponent<AudioSource>();
		HotdogMovement movement = player.AddComponent<HotdogMovement>();
		// The checker is a child at local y -0.5, so it stays at the player's feet: world (0, 0)
		// at the start.
		movement.groundChecker = Scenes.Point("GroundChecker", 0f, -0.5f, player);
		// Mask bit 8 matches layer 8, which the ground, the patrol ground and the wall are given.
		movement.thisIsGround = 1 << 8;
		movement.jumpSound = new AudioClip { name = "jump" };
		// Engine.Set writes private serialized fields by reflection, as the inspector would.
		Engine.Set(movement, "RadiusCheck", 0.2f);
		PlayerManager manager = player.AddComponent<PlayerManager>();
		manager.CollectedRiceCoin = new GameObject("CoinText").AddComponent<TextMeshProUGUI>();
		manager.timerTextDisplay = new GameObject("TimerText").AddComponent<TextMeshProUGUI>();
		manager.gameOverPanel = new GameObject("GameOverPanel");
		manager.deathSound = new AudioClip { name = "death" };
		manager.triggerSound = new AudioClip { name = "trigger" };
		manager.endTimeSound = new AudioClip { name = "end time" };
		manager.collectSound = new AudioClip { name = "collect" };
		// At 60 wide and centred on x 15, the ground spans x -15 to 45, with its top at y 0.
		Scenes.Box("Ground", 15f, -0.5f, 60f, 1f, "Ground").layer = 8;
		// The trigger coins at x 3 and 4 lie on the walk to the right. Because they are triggers,
		// they never hold the player up.
		Scenes.Box("Rice", 3f, 0.5f, 0.5f, 0.5f, "Rice", true);
		Scenes.Box("Rice", 4f, 0.5f, 0.5f, 0.5f, "Rice", true);
		// The ant template is inactive, so FindObjectsOfType skips it and it neither updates nor
		// collides. Its copies from Instantiate are active in the stub, and zero gravity lets them
		// walk without falling.
		GameObject ant = Scenes.Box("Ant", 0f, 0.5f, 0.5f, 0.5f);
		ant.AddComponent<Rigidbody2D>().gravityScale = 0f;
		Engine.Set(ant.AddComponent<AntScript>(), "speed", 3f);
		ant.SetActive(false);
		// The spawn trigger is 1 wide at x 6, so the player's edge reaches it when he is near x 5.
		AntSpawn spawn = Scenes.Box("AntSpawn", 6f, 1f, 1f, 2f, "Untagged", true).AddComponent<AntSpawn>();
		spawn.antPrefab = ant;
		// Ants appear at x 16, unparented, ahead of the player.
		spawn.spawnpoint = Scenes.Point("SpawnPoint", 16f, 0.5f, null);
		Scenes.Box("Bounds", -3f, 1f, 0.5f, 2f, "Bounds");
		Scenes.Box("DisappearingFloor", 8f, 0.5f, 1f, 1f, "Untagged", true).AddComponent<DisappearingFloor>();
		GameObject trap = Scenes.Box("ReappearingTrap", 10f, 0.5f, 1f, 1f, "Untagged", true);
		trap.AddComponent<SpriteRenderer>().enabled = false;
		trap.AddComponent<ReappearingTrap>();
		Scenes.Box("Spikes", 12f, 0.5f, 1f, 1f, "Untagged", true).AddComponent<CollisionDmg>();
		// The death area at x -6 lies past the bounds at x -3. The stub's bodies pass through the
		// sides of solid boxes, so the bounds do not stop a player walking left.
		Scenes.Box("DeathArea", -6f, 1f, 1f, 2f, "Untagged", true).AddComponent<DeathArea>();
		// The platform is 3 by 0.5 at height 1.75, so its top is at 2. It starts at x 22, between
		// its end points at 18 and 26.
		MovingGround platform = Scenes.Box("Platform", 22f, 1.75f, 3f, 0.5f, "MovingGround").AddComponent<MovingGround>();
		platform.startPos = platform.pos1 = Scenes.Point("Pos1", 18f, 1.75f, null);
		platform.pos2 = Scenes.Point("Pos2", 26f, 1.75f, null);
		platform.speed = 2f;
		Scenes.Patrol();
		// The camera target starts where the player does.
		CameraTarget target = Scenes.Point("CameraTarget", 0f, 0.5f, null).gameObject.AddComponent<CameraTarget>();
		target.Target = player.transform;
		target.cameraSpeed = 5f;
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>().Target = target.transform;
		GameObject background = new GameObject("Background");
		// In the stub, a SpriteRenderer's bounds size is its transform's scale, so this scale
		// gives the background a width of 10.
		background.transform.localScale = new Vector3(10f, 1f, 1f);
		background.AddComponent<SpriteRenderer>();
		RepeatingBg layer = background.AddComponent<RepeatingBg>();
		layer.cam = camera;
		layer.parallexEffect = 0.5f;
		// The goal is 1 wide at x 40, so the player touches it from about x 39.
		GameObject goal = Scenes.Box("Goal", 40f, 1f, 1f, 2f);
		goal.AddComponent<AudioSource>();
		Win win = goal.AddComponent<Win>();
		// Win's private animation field is set to the goal's own Animator, which is where the
		// tests read Haswon.
		Engine.Set(win, "animation", goal.AddComponent<Animator>());
		win.winSound = new AudioClip { name = "win" };
		// The win panel carries GoToNextLevel, which the tests reach through Win.WinPanel.
		win.WinPanel = new GameObject("WinPanel");
		win.WinPanel.AddComponent<GoToNextLevel>();
		GameObject menu = new GameObject("PauseMenu");
		menu.AddComponent<AudioSource>();
		PausedMenu paused = menu.AddComponent<PausedMenu>();
		paused.triggerSound = new AudioClip { name = "trigger" };
		// The panels are bare objects. Program.State lists any object whose name ends in "Panel"
		// while it is active.
		paused.pausePanel = new GameObject("PausePanel");
		paused.howPanel = new GameObject("HowPanel");
	}

	// The enemy walks its own stretch, x -40 to -30, between a ledge on the left and a wall on the right.
	private static void Patrol()
	{
		// The patrol ground runs from x -40 to -30 with its top at y 0. The wall fills x -31 to
		// -30 up to y 2. Both are on layer 8.
		Scenes.Box("PatrolGround", -35f, -0.5f, 10f, 1f, "Ground").layer = 8;
		Scenes.Box("Wall", -30.5f, 1f, 1f, 2f, "Ground").layer = 8;
		GameObject enemy = Scenes.Box("Enemy", -35f, 0.5f, 1f, 1f);
		enemy.AddComponent<Rigidbody2D>();
		PatrolScript patrol = enemy.AddComponent<PatrolScript>();
		// The checkers are children ahead of the enemy at local x -0.6. With x scale 1, the wall
		// checker sits at world x -35.6 for an enemy at -35. A scale of -1 mirrors it to -34.4,
		// because the stub's position multiplies by the parent's scale.
		patrol.WallChecker = Scenes.Point("WallChecker", -0.6f, 0f, enemy);
		// Set 0.7 below the enemy's centre, at world y -0.2, this checker lies inside the ground
		// until the enemy walks past an edge.
		patrol.GroundChecker = Scenes.Point("GroundChecker", -0.6f, -0.7f, enemy);
		Engine.Set(patrol, "range", 0.3f);
		Engine.Set(patrol, "range2", 0.3f);
		// The tests expect this speed to carry the enemy from x -35 to -37 in one second.
		Engine.Set(patrol, "speed", -2f);
		// Ricecoin is a LayerMask field, and reflection's SetValue needs the exact type, so the
		// int mask is cast first.
		Engine.Set(patrol, "Ricecoin", (LayerMask)(1 << 8));
	}

	/// <summary>
	/// The collider is a box of the given width and height centred on (x, y). The tag defaults to
	/// Untagged and the box to solid.
	/// </summary>
	private static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false)
	{
		GameObject box = new GameObject(name) { tag = tag };
		box.transform.position = new Vector3(x, y, 0f);
		Collider2D collider = box.AddComponent<Collider2D>();
		collider.size = new Vector2(width, height);
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// SetParent keeps the world position, so the localPosition set afterwards makes x and y
	/// relative to the parent. GroundChecker at (0, -0.5) under the player at (0, 0.5) lands at
	/// world (0, 0). Without a parent, x and y are world coordinates.
	/// </summary>
	private static Transform Point(string name, float x, float y, GameObject parent)
	{
		Transform point = new GameObject(name).transform;
		point.SetParent(parent?.transform);
		point.localPosition = new Vector3(x, y, 0f);
		return point;
	}
}
