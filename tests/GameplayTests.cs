/*
 * Exercises the gameplay scene's movement, camera, touch turning, enemy, tower, health bar, HUD
 * labels, pause, cube respawn and trigger zones through the Game base. A test sets axes, touches,
 * saved values or fields, or sends trigger messages by hand with SendMessage, then steps Frame or
 * Run and checks positions, enabled states, saved prefs and Host.Sounds. Positions are compared as
 * text, which rounds to two decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameplayTests : Game
{
	static GameObject Player { get { return GameObject.Find("Player"); } }

	[Fact]
	public void TheAxesPushThePlayerAlongThePivotsDirections()
	{
		Load(Scenes.Gameplay);
		// With the stub's Euler, a 90° turn about z carries (1, 0, 0) to (0, 1, 0), so the
		// Horizontal axis is expected to drive the player up along y while x stays near 0.
		GameObject.Find("CameraPivot").transform.eulerAngles = new Vector3(0, 0, 90);
		Host.SetAxis("Horizontal", 1);
		Host.Run(1);
		Vector3 position = Player.transform.position;
		Assert.True(position.y > 1);
		Assert.InRange(position.x, -0.01f, 0.01f);
	}

	[Fact]
	public void ThePivotFollowsThePlayerAndTheCameraKeepsItsOffset()
	{
		Load(Scenes.Gameplay);
		Player.transform.position = new Vector3(3, 4, 0);
		Host.Frame(0.02f);
		// One frame is enough: the pivot jumps to the player's x and the camera keeps a fixed (0,
		// 0, -10) offset from the player, with no smoothing.
		Assert.Equal(3, GameObject.Find("CameraPivot").transform.position.x);
		Assert.Equal(new Vector3(3, 4, -10).ToString(), GameObject.Find("MainCamera").transform.position.ToString());
	}

	[Fact]
	public void ATouchDraggedAcrossTheScreenTurnsThePivotAboutZ()
	{
		Load(Scenes.Gameplay);
		Transform pivot = GameObject.Find("CameraPivot").transform;
		Host.Touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 0) } };
		Host.Frame(0.02f);
		Host.Touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 0) } };
		Host.Frame(0.02f);
		// The 200-pixel drag from x = 100 to x = 300 must turn the pivot by 4° about z; the Ended
		// touch after it must leave the angle unchanged.
		Assert.Equal(4, pivot.eulerAngles.z, 3);
		Host.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(300, 0) } };
		Host.Frame(0.02f);
		Assert.Equal(4, pivot.eulerAngles.z, 3);
	}

	[Fact]
	public void TheEnemyPatrolsHuntsAttacksAndDies()
	{
		Load(Scenes.Gameplay);
		Enemy enemy = Get<Enemy>("Enemy");
		Host.Run(0.1f);
		// After 0.1 s the agent's destination must be one of the waypoints, matched by their
		// rounded text.
		Assert.Contains(enemy.wayPoint, p => p.position.ToString() == enemy.nav.destination.ToString());
		Player.transform.position = enemy.transform.position + new Vector3(3, 0, 0);
		Host.Frame(0.02f);
		Assert.Equal(Player.transform.position.ToString(), enemy.nav.destination.ToString());
		Assert.False(enemy.anim.GetBool("Attack"));
		Player.transform.position = enemy.transform.position + new Vector3(0.5f, 0, 0);
		Host.Run(3.1f);
		Assert.True(enemy.anim.GetBool("Attack"));
		Assert.InRange(enemy.Timer, 0.1f, 4);
		enemy.Health = 0;
		Host.Frame(0.02f);
		Assert.Null(GameObject.Find("Enemy"));
		Assert.NotNull(GameObject.Find("DeadEnemy(Clone)"));
	}

	[Fact]
	public void TheTowerAimsAndFiresWhileThePlayerStaysInItsTrigger()
	{
		Load(Scenes.Gameplay);
		Tower tower = Get<Tower>("Tower");
		Collider player = Player.GetComponent<Collider>();
		for (int i = 0; i < 60; i++)
		{
			tower.gameObject.SendMessage("OnTriggerStay", player);
			Host.Frame(0.02f);
		}
		// A forward y below -0.9 means the spawner aims within about 26° of straight down.
		Assert.True(tower.BulletSpawner.transform.forward.y < -0.9f);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.NotNull(bullet);
		Assert.True(bullet.GetComponent<Rigidbody>().velocity.y < -9);
		Assert.Contains(tower.attack, Host.Sounds);
		// With Exit following Stay every frame for 2.5 s, exactly one bullet is expected to
		// remain, so earlier shots must have been cleared within that time.
		for (int i = 0; i < 125; i++)
		{
			tower.gameObject.SendMessage("OnTriggerStay", player);
			tower.gameObject.SendMessage("OnTriggerExit", player);
			Host.Frame(0.02f);
		}
		Assert.Single(GameObject.FindObjectsOfType(typeof(Rigidbody)), o => o.name == "Bullet(Clone)");
	}

	[Theory]
	[InlineData(8, 4)]
	[InlineData(2, 2)]
	public void TheHealthBarShowsTheSavedHealth(int saved, int shown)
	{
		PlayerPrefs.SetInt("Health", saved);
		Load(Scenes.Gameplay);
		// Saved 8 shows 4 and is written back as 4 while 2 stays 2, so the cases fit a cap of four
		// health points.
		Assert.Equal(shown, System.Array.FindAll(Get<HealthBar>("HealthBar").HPobj, m => m.activeSelf).Length);
		Assert.Equal(shown, PlayerPrefs.GetInt("Health"));
	}

	[Fact]
	public void RewardsShowTheQuantumCountAndShowFpsTheFrameRate()
	{
		Load(Scenes.Gameplay);
		Get<Rewards>("Quants").quantumCount = 7;
		Host.Run(0.6f);
		Assert.Equal("7", Shown("Quants"));
		Assert.Equal("7", Shown("LevelQuantumCount"));
		// 50 frames per second corresponds to frames of 0.02 s; all three labels must refresh
		// within 0.6 s.
		Assert.Equal("FPS:50", Shown("FPSLbl"));
	}

	[Fact]
	public void PauseBlursSlowsTimeAndStopsTheConsoleThenRestoresAll()
	{
		Load(Scenes.Gameplay);
		Pause pause = Get<Pause>("Pause");
		BlurOptimized blur = Get<BlurOptimized>("MainCamera");
		pause.pauseActive();
		Host.Run(1);
		Assert.True(pause.paused && blur.enabled && blur.blurSize > 5);
		Assert.False(Get<FreeLookCam>("FreeLookCameraRig").enabled);
		Assert.Equal(0.001f, Time.timeScale);
		Assert.NotNull(GameObject.Find("PausePanel"));
		Assert.True(Get<Image>("RestartBtn").color.a > 1 && Get<Image>("MainMenuBtn").color.a > 1);
		Assert.False(Get<Console>("Console").enabled);
		pause.pauseActive();
		Host.Run(1);
		Assert.False(pause.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.False(blur.enabled);
		Assert.True(Get<FreeLookCam>("FreeLookCameraRig").enabled && Get<Console>("Console").enabled);
		Assert.Null(GameObject.Find("PausePanel"));
	}

	[Fact]
	public void APressWithinCooldownIsIgnored()
	{
		Load(Scenes.Gameplay);
		Pause pause = Get<Pause>("Pause");
		pause.pauseActive();
		Host.Run(0.5f);
		// Half a second after the first press the second one falls inside the cooldown, so the
		// game stays paused and the Active sound is recorded just once.
		pause.pauseActive();
		Assert.True(pause.paused);
		Assert.Single(Host.Sounds, pause.Active);
	}

	[Fact]
	public void ACubeThatFallsIntoDeathCollIsRespawnedAndRidesPlatforms()
	{
		Load(Scenes.Gameplay);
		GameObject cube = GameObject.Find("Cube(Clone)");
		Transform platform = GameObject.Find("MovePlatform").transform;
		cube.SendMessage("OnTriggerEnter", platform.GetComponent<Collider>());
		Assert.Same(platform, cube.transform.parent);
		cube.SendMessage("OnTriggerExit", platform.GetComponent<Collider>());
		Assert.Null(cube.transform.parent);
		cube.SendMessage("OnTriggerEnter", Get<Collider>("DeathColl"));
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		// Two frames after entering DeathColl the old cube must read false through its bool
		// conversion, meaning destroyed, and a new clone must sit at the spawner.
		Assert.False(cube);
		GameObject respawned = GameObject.Find("Cube(Clone)");
		Assert.NotNull(respawned);
		Assert.Equal(GameObject.Find("CubeSpawner").transform.position.ToString(), respawned.transform.position.ToString());
	}

	[Fact]
	public void HiddenObjectsShowWhileThePlayerIsInside()
	{
		Load(Scenes.Gameplay);
		GameObject zone = GameObject.Find("SecretZone"), ghosts = GameObject.Find("GhostZone");
		Collider player = Player.GetComponent<Collider>(), enemy = Get<Collider>("Enemy");
		Assert.Null(GameObject.Find("Secret1"));
		GameObject ghost = GameObject.Find("Ghost1");
		Assert.False(ghost.GetComponent<MeshRenderer>().enabled);
		zone.SendMessage("OnTriggerEnter", player);
		ghosts.SendMessage("OnTriggerEnter", player);
		// An enemy leaving the secret zone must not hide it again; only the player's collider
		// counts.
		zone.SendMessage("OnTriggerExit", enemy);
		Assert.NotNull(GameObject.Find("Secret2"));
		Assert.True(ghost.GetComponent<MeshRenderer>().enabled);
		zone.SendMessage("OnTriggerExit", player);
		ghosts.SendMessage("OnTriggerExit", player);
		Assert.Null(GameObject.Find("Secret2"));
		// Leaving the ghost zone switches off the ghost's renderer but keeps the object active,
		// while leaving the secret zone hides its objects from Find.
		Assert.True(ghost.activeSelf);
		Assert.False(ghost.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void RotationPlaneTurnsItsObjectAndFrameOutSounds()
	{
		Load(Scenes.Gameplay);
		Collider player = Player.GetComponent<Collider>();
		GameObject.Find("RotationPlane").SendMessage("OnTriggerEnter", player);
		// Entering the trigger must turn the wall to 90° about y at once, without any frame
		// passing.
		Assert.Equal(90, GameObject.Find("RotatingWall").transform.eulerAngles.y, 3);
		GameObject.Find("FrameOut").SendMessage("OnTriggerEnter", player);
		Assert.Contains(Get<FrameOut>("FrameOut").Enter, Host.Sounds);
	}
}
