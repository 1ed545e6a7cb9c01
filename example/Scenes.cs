/*
 * Builds each game scene in code when the host asks for its build index, setting up the objects,
 * names, tags and field values that the game scripts later look up. Register hands the host one
 * builder per index. Host.Load runs that builder while it holds back engine messages. Awake and
 * OnEnable reach the new components only after the whole builder returns. So every field assigned
 * after AddComponent is in place before any script runs, and the order of the steps inside a
 * builder does not matter to the scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the game's scenes from code, as Unity's scene files would: the objects, names, tags and
/// inspector values that the scripts look up. Build indexes: 0 the menu, 17 the speech after the
/// boss's defeat, 18 (the last) the gameplay scene.
/// </summary>
public static class Scenes
{
	public const int Menu = 0, Speech = 17, Gameplay = 18;

	public static void Register()
	{
		// Registering an index again replaces its builder. Indexes with no builder, 1 to 16 here,
		// make Host.Load log that the scene couldn't be loaded and return.
		Host.Register(Menu, BuildMenu);
		Host.Register(Speech, BuildSpeech);
		Host.Register(Gameplay, BuildGameplay);
	}

	/// <summary>
	/// The GameObject constructor adds the object to the host's scene at once. No parent is set, so
	/// every object built here is a root.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Each component gets its own object named after it, so GameObject.Find can reach it by that
	/// name.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return Obj(name).AddComponent<T>(); }

	/// <summary>
	/// Text is white. An alpha of 0 makes the label invisible until a script raises it.
	/// </summary>
	static Text Label(string name, string text = "", float alpha = 1)
	{
		Text t = Add<Text>(name);
		t.text = text;
		t.color = new Color(1, 1, 1, alpha);
		return t;
	}

	static Image Picture(string name, float alpha = 1)
	{
		Image i = Add<Image>(name);
		i.color = new Color(1, 1, 1, alpha);
		return i;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Names run from name1 to name + count and x from 0 to count - 1. For example, Row("Medal", 4)
	/// gives Medal1 to Medal4 at x = 0, 1, 2, 3.
	/// </summary>
	static GameObject[] Row(string name, int count, string tag = "Untagged")
	{
		GameObject[] row = new GameObject[count];
		for (int i = 0; i < count; i++) row[i] = Obj(name + (i + 1), i, 0, 0, tag);
		return row;
	}

	/// <summary>
	/// The words come in pairs, a description and then its value. For example, "play", "Play" adds
	/// one word.
	/// </summary>
	static LanguageClass Language(string name, params string[] words)
	{
		LanguageClass lang = new LanguageClass { name = name };
		for (int i = 0; i < words.Length; i += 2) lang.AddWord(new WordClass { description = words[i], value = words[i + 1] });
		return lang;
	}

	/// <summary>
	/// Building is under way here, so AddComponent only collects each component for the host. The
	/// scripts get no Awake or OnEnable before this method returns.
	/// </summary>
	static void BuildMenu()
	{
		GameObject menuObj = Obj("MainMenu");
		MainMenu menu = menuObj.AddComponent<MainMenu>();
		menuObj.AddComponent<AudioSource>();
		menu.Quantums = Label("QuantumsLbl");
		menu.LockLevelCol = new Color(0.3f, 0.3f, 0.3f);
		menu.ByteLbl = Label("ByteLbl", "Byte", 0);
		menu.NTLbl = Label("NTLbl", "NT", 0);
		menu.LineImg = Picture("LineImg", 0);
		menu.Quality = Add<Slider>("QualitySlider");
		menu.QualityText = Label("QualityLbl");
		menu.Sounds = Add<Slider>("SoundsSlider");
		menu.SoundsText = Label("SoundsLbl");
		menu.Music = Add<Slider>("MusicSlider");
		menu.MusicText = Label("MusicLbl");
		// The four canvases sit at x = 1300 and start disabled. Which one is shown is left to the
		// menu script.
		Canvas[] canvases = new Canvas[4];
		string[] canvasNames = { "CanMainMenu", "CanLoadLevels", "CanOptions", "CanShop" };
		for (int i = 0; i < 4; i++)
		{
			canvases[i] = Obj(canvasNames[i], 1300).AddComponent<Canvas>();
			canvases[i].enabled = false;
		}
		menu.CanmainMenu = canvases[0];
		menu.CanLoadLevels = canvases[1];
		menu.CanOptions = canvases[2];
		menu.CanShop = canvases[3];
		menu.slideSpeed = 50;
		menu.slideFXOpen = Clip("slideOpen");
		menu.slideFXClose = Clip("slideClose");
		menu.btnPress = Clip("btnPress");
		menu.buyItem = Clip("buyItem");
		GameObject[] locks = Row("LvlLock", 4);
		// The menu takes the lock objects as transforms, while medals and previews stay as
		// objects.
		menu.LvlLock = System.Array.ConvertAll(locks, g => g.transform);
		menu.Medals = Row("Medal", 4);
		menu.LevelPreview = Row("LevelPreview", 4);
		// Each preview gets an Image so that a lookup of Image on it finds one.
		foreach (GameObject preview in menu.LevelPreview) preview.AddComponent<Image>();

		GameObject audio = Obj("Audio");
		audio.AddComponent<Music>();
		audio.AddComponent<AudioSource>();

		GameObject shopObj = Obj("Shop");
		Shop shop = shopObj.AddComponent<Shop>();
		shopObj.AddComponent<AudioSource>();
		// Skin n costs prices[n - 1], so skin 1 is free. Its price label shows the same number as
		// text.
		int[] prices = { 0, 100, 300 };
		shop.shopItems = new Shop.ShopItems[3];
		for (int i = 0; i < 3; i++)
		{
			shop.shopItems[i] = new Shop.ShopItems
			{
				BtnBody = Picture("Skin" + (i + 1)).gameObject,
				IndlLbl = Obj("SkinEquipped" + (i + 1)),
				PriceLbl = Label("SkinPrice" + (i + 1), prices[i].ToString()).gameObject,
				price = prices[i],
				Name = Label("SkinName" + (i + 1), "Skin " + (i + 1)),
			};
		}
		// Empty arrays give the shop no quantum packs and no item flags to loop over.
		shop.QuantumItems = new Shop.Quantums[0];
		shop.items = new bool[0];
		shop.SkinsShop = Obj("SkinsShop");
		shop.QuantumsShop = Obj("QuantumsShop");
		shop.ErrorImg = Picture("ErrorImg", 0);
		shop.ErrorText = Label("ErrorText", "Not enough quanta", 0);
		shop.ShopItemHighLight = new Color(0.5f, 1, 0.5f);
		shop.LockItemCol = new Color(0.3f, 0.3f, 0.3f);
		shop.QuantumBuyLbl = Label("QuantumBuyLbl");
		shop.QuantumBuySlider = Add<Slider>("QuantumBuySlider");
		shop.buy = Clip("buy");
		shop.click = Clip("click");
		shop.error = Clip("error");

		GameObject donateObj = Obj("Donate");
		Donate donate = donateObj.AddComponent<Donate>();
		donateObj.AddComponent<AudioSource>();
		// Donate and the shop share one slider object, so both read the same value.
		donate.QuantumBuySlider = shop.QuantumBuySlider;
		donate.buy = Clip("buy");
		donate.error = Clip("error");

		// The LanguageBase tag lets scripts find this object with FindWithTag.
		LanguageBase languages = Obj("LanguageBase", tag: "LanguageBase").AddComponent<LanguageBase>();
		languages.Languages = new List<LanguageClass>
		{
			Language("English", "play", "Play", "options", "Options", "shop", "Shop"),
			Language("Russian", "play", "Играть", "options", "Настройки", "shop", "Магазин"),
			Language("Ukrainian", "play", "Грати", "options", "Налаштування", "shop", "Крамниця"),
		};

		GameObject localizationObj = Obj("Localization");
		Localization localization = localizationObj.AddComponent<Localization>();
		localization.LandList = localizationObj.AddComponent<Dropdown>();
		localizationObj.AddComponent<AudioSource>();
		localization.click = Clip("click");
		// This makes playLbl, optionsLbl and shopLbl, each with a Localizator whose uid matches a
		// word description above.
		foreach (string uid in new[] { "play", "options", "shop" })
			Label(uid + "Lbl").gameObject.AddComponent<Localizator>().uid = uid;

		MenuExampleScript example = Add<MenuExampleScript>("MenuExampleScript");
		example.optionsGO = Obj("LanguageOptions");
		// Deactivating during the build only flips the flag. No OnDisable is sent, and OnEnable
		// won't be sent at load either.
		example.optionsGO.SetActive(false);

		CameraSensitivity sensitivity = Add<CameraSensitivity>("CameraSensitivity");
		sensitivity.SenLbl = Label("SensitivityLbl");
		sensitivity.SenSlider = Add<Slider>("SensitivitySlider");

		Achivments achivments = Add<Achivments>("Achivments");
		achivments.FirstQuantum = GPGSIds.achievement_the_first_quantum_;
		achivments.TheInfinity = GPGSIds.achievement_the_infinity_and_beyond;
		achivments.QuantumsX10 = GPGSIds.achievement_quantum_x10;
		achivments.Level5 = GPGSIds.achievement_5_level;
		achivments.Level10 = GPGSIds.achievement_10_level;
		achivments.FirstBlood = GPGSIds.achievement_first_blood;

		Add<ParticleController>("ParticleController");
		Obj("Dot");
		Obj("Square");
	}

	/// <summary>
	/// Both the speech scene and the gameplay scene build their console here. ConsoleText is the
	/// label read back by name, and SkipBtn is a Button on its own object.
	/// </summary>
	static Console BuildConsole()
	{
		GameObject consoleObj = Obj("Console");
		Console console = consoleObj.AddComponent<Console>();
		consoleObj.AddComponent<AudioSource>();
		console.AdminText = "";
		console.Timer = 1;
		console.keyboard = Clip("keyboard");
		console.click = Clip("click");
		Label("ConsoleText");
		Add<Button>("SkipBtn");
		return console;
	}

	static void BuildSpeech()
	{
		Console console = BuildConsole();
		// The speech script shares the console's object and is also handed the console directly.
		TrueAdminSpeech speech = console.gameObject.AddComponent<TrueAdminSpeech>();
		speech.Console = console;
		speech.text = Label("SpeechText", "You were only a program. Now you are free.");
		console.gameObject.AddComponent<AfterAdminSpeeh>().LoadTimer = 3;
	}

	/// <summary>
	/// This always gives 11 lines, from "prefix 1" to "prefix 11".
	/// </summary>
	static string[] Lines(string prefix)
	{
		string[] lines = new string[11];
		for (int i = 0; i < lines.Length; i++) lines[i] = prefix + " " + (i + 1);
		return lines;
	}

	static void BuildGameplay()
	{
		// Assets stay out of the scene list and are never active in the hierarchy. Their
		// components get no Awake, OnEnable, Start or Update; they are only copied by Instantiate.
		GameObject shockWave = Host.Asset("ShockWave");
		GameObject bullet = Host.Asset("Bullet");
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<Collider>();
		GameObject deadEnemy = Host.Asset("DeadEnemy");
		GameObject cubePrefab = Host.Asset("Cube");
		// Instantiate copies the prefab's components and all of their fields, so whatever is set
		// on this Cube appears in every clone.
		cubePrefab.AddComponent<Cube>();
		cubePrefab.AddComponent<Collider>();

		// The Player tag and the name Player are both set here, so the player can be found by
		// either.
		GameObject player = Obj("Player", tag: "Player");
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.useGravity = false;
		player.AddComponent<Collider>();
		PlayerController controller = player.AddComponent<PlayerController>();
		PlayerAttack attack = player.AddComponent<PlayerAttack>();
		player.AddComponent<AudioSource>();

		// The pivot is passed to the camera rotation, the player controller and the camera
		// controller, so all three work from the same transform.
		GameObject pivot = Obj("CameraPivot");
		pivot.AddComponent<Pivot>().Player = player.transform;
		CameraRotation rotation = pivot.AddComponent<CameraRotation>();
		rotation.CameraPivot = pivot.transform;
		rotation.RotSpeed = 1;
		controller.speed = 10;
		controller.CameraPivot = pivot.transform;

		// The camera sits 10 units behind the origin on z and carries the MainCamera tag.
		GameObject camera = Obj("MainCamera", 0, 0, -10, "MainCamera");
		camera.AddComponent<CameraController>().CameraPivot = pivot;
		camera.AddComponent<BlurOptimized>();
		// The noise effect starts off, and the blur is left enabled.
		camera.AddComponent<NoiseAndScratches>().enabled = false;
		Add<FreeLookCam>("FreeLookCameraRig");

		GameObject audio = Obj("Audio");
		audio.AddComponent<Music>();
		audio.AddComponent<AudioSource>();

		Text quants = Label("Quants");
		quants.gameObject.AddComponent<Rewards>();
		// The health bar gets four marks, HealthMark1 to HealthMark4.
		Add<HealthBar>("HealthBar").HPobj = Row("HealthMark", 4);
		Add<ShowFps>("FPS").FPSt = Label("FPSLbl");

		ControlTip tip = Add<ControlTip>("ControlTip");
		tip.CamCtrl = Label("CamCtrlTip", "Drag to turn the camera");
		tip.JskCtrl = Label("JoystickTip", "Tilt the stick to roll");
		LoadingTip loading = Add<LoadingTip>("LoadingTip");
		loading.TipText = Label("TipText");
		loading.tipsEN = new[] { "Collect quanta", "Mind the towers" };
		loading.tipsRU = new[] { "Собирай кванты", "Берегись башен" };
		loading.tipsUA = new[] { "Збирай кванти", "Стережися веж" };

		Console console = BuildConsole();
		GameObject dialogObj = Obj("Dialog");
		AdminFirstDialog dialog = dialogObj.AddComponent<AdminFirstDialog>();
		dialogObj.AddComponent<AudioSource>();
		dialog.wall = Obj("Wall");
		dialog.dialogLinesENG = Lines("Hello, ball. Line");
		dialog.dialogLinesRUS = Lines("Привет, шар. Строка");
		dialog.dialogLinesUA = Lines("Привіт, кулько. Рядок");
		dialog.ctrlTip = tip;
		// The dialog gets its own timer here, 2, separate from the console's timer of 1.
		dialog.Timer = 2;
		dialog.click = Clip("click");

		GameObject pauseObj = Obj("Pause");
		Pause pause = pauseObj.AddComponent<Pause>();
		pauseObj.AddComponent<AudioSource>();
		pause.PauseObj = Obj("PausePanel");
		pause.MainMenu = Picture("MainMenuBtn", 0);
		pause.Restart = Picture("RestartBtn", 0);
		pause.Active = Clip("pause");
		pause.dialog = dialog;

		// The enemy starts at x = -15, tagged Enemy.
		GameObject enemyObj = Obj("Enemy", -15, 0, 0, "Enemy");
		Enemy enemy = enemyObj.AddComponent<Enemy>();
		enemy.nav = enemyObj.AddComponent<NavMeshAgent>();
		enemy.anim = enemyObj.AddComponent<Animator>();
		enemyObj.AddComponent<Collider>();
		enemy.Player = player.transform;
		enemy.enemy = Obj("EnemyBody").transform;
		enemy.wayPoint = System.Array.ConvertAll(Row("WayPoint", 3), g => g.transform);
		// Row places the waypoints at x = 0, 1, 2. This shift moves them to (-20,5,0), (-19,5,0)
		// and (-18,5,0).
		foreach (Transform point in enemy.wayPoint) point.position += new Vector3(-20, 5, 0);
		enemy.DeadEnemy = deadEnemy.transform;
		enemy.EnenyMat = new Material();
		enemy.MinDist = 5;
		enemy.Health = 2;

		GameObject towerObj = Obj("Tower", 0, 15, 0);
		Tower tower = towerObj.AddComponent<Tower>();
		towerObj.AddComponent<AudioSource>();
		tower.BulletPrefab = bullet;
		tower.BulletSpawner = Obj("BulletSpawner", 0, 14, 0);
		// The tower's myTransform is the spawner's transform, not the tower's own.
		tower.myTransform = tower.BulletSpawner.transform;
		tower.bulletSpawnerRotationSpeed = 5;
		tower.timeOut = 1;
		tower.bulletSpeed = 10;
		tower.attack = Clip("shot");

		CubeSpawner spawner = Obj("CubeSpawner", 5, 5, 0).AddComponent<CubeSpawner>();
		spawner.cube = cubePrefab.transform;
		// The spawner is set on the prefab before the copy is made, so the clone's Cube copies the
		// reference. Set afterwards, only the prefab would hold it.
		cubePrefab.GetComponent<Cube>().spawn = spawner;
		// The clone is a scene object named Cube(Clone) at the spawner's position, (5,5,0). Its
		// components are collected with the rest of the build.
		Object.Instantiate(cubePrefab, spawner.transform.position, Quaternion.identity);
		GameObject deathColl = Obj("DeathColl", 5, -5, 0, "DeathColl");
		deathColl.AddComponent<DeathCollider>();
		deathColl.AddComponent<Collider>();
		Obj("MovePlatform", 8, 5, 0, "MovePlatform").AddComponent<Collider>();

		Add<UnvisibleObj>("SecretZone").obj = Row("Secret", 2);
		UnvisibleObj ghosts = Add<UnvisibleObj>("GhostZone");
		ghosts.OnlyMesh = true;
		ghosts.obj = Row("Ghost", 2);
		// Only the ghosts get MeshRenderers, and OnlyMesh is set on their zone alone.
		foreach (GameObject ghost in ghosts.obj) ghost.AddComponent<MeshRenderer>();
		Add<rotationCollPlane>("RotationPlane").obj = Obj("RotatingWall");
		Add<BallMill>("BallMill").Y = 2;
		FrameOut frameOut = Add<FrameOut>("FrameOut");
		frameOut.gameObject.AddComponent<AudioSource>();
		frameOut.Enter = Clip("frameOut");

		// The boss arena.
		GameObject boss = Obj("Boss", 20, 0, 0);
		Scorpion scorpion = boss.AddComponent<Scorpion>();
		scorpion.nav = boss.AddComponent<NavMeshAgent>();
		GameObject bossBody = Obj("BossBody", 20, 0, 0);
		scorpion.anim = bossBody.AddComponent<Animator>();
		bossBody.AddComponent<AudioSource>();
		AnimReset animReset = bossBody.AddComponent<AnimReset>();
		scorpion.Player = player.transform;
		scorpion.enemy = bossBody.transform;
		// An empty waypoint array gives the scorpion no points to patrol.
		scorpion.wayPoint = new Transform[0];
		scorpion.EnenyMat = new Material();
		scorpion.MinDist = 8;
		scorpion.AttackDist = 3;
		scorpion.Health = 3;
		animReset.radius = 4;
		animReset.MinFocre = 5;
		animReset.MaxFocre = 10;
		animReset.AttackPoint = Obj("AttackPoint", 19, 0, 0).transform;
		animReset.AttackFX = new[] { Clip("attack1"), Clip("attack2"), Clip("attack3") };
		animReset.PlatformHitsFX = new[] { Clip("platformHit") };
		animReset.shieldFX = Clip("shield");
		// The platforms come out at (18,-3,0) through (21,-3,0). They are kinematic and carry mesh
		// colliders.
		foreach (GameObject part in Row("BossPlatform", 4, "BossPlatform"))
		{
			part.transform.position += new Vector3(18, -3, 0);
			part.AddComponent<Rigidbody>().isKinematic = true;
			part.AddComponent<MeshCollider>();
		}
		GameObject shieldObj = Obj("Shield");
		Shield shield = shieldObj.AddComponent<Shield>();
		shieldObj.AddComponent<MeshRenderer>();
		shield.player = player.transform;
		shield.radius = 3;
		shield.shieldFX = Clip("shield");
		Row("infoQuantum", 3, "infoQuantum");

		// The level's quanta live on the object named GreenPlasmaMesh and start at 100 of 100.
		LevelStat stat = Add<LevelStat>("GreenPlasmaMesh");
		stat.Quantums = 100;
		stat.AllQuantums = 100;
		stat.QuantumCount = Label("LevelQuantumCount");

		attack.ShockWave = shockWave;
		// The attack aims at the boss object and uses the scorpion's script and animator.
		attack.Enemy = boss;
		attack.AttaclBtn = Picture("AttackBtn");
		attack.Quants = stat;
		attack.EnemyScript = scorpion;
		attack.EnergyQuants = 10;
		attack.EnemyAnim = scorpion.anim;
		attack.AttackFX = Clip("wave");
		attack.EmptyFX = Clip("empty");

		GameObject whenWin = Obj("WhenWin");
		World1Win win = whenWin.AddComponent<World1Win>();
		// Disabled during the build, the win script gets neither OnEnable nor Start. Start waits
		// for the first frame in which the script is enabled.
		win.enabled = false;
		win.VirusSpeech = "The virus is gone. Thank you, ball.";
		CameraTremor tremor = whenWin.AddComponent<CameraTremor>();
		tremor.enabled = false;
		tremor.Camera = camera.transform;
		tremor.Amplitude = 0.1f;
		tremor.MaxTime = 0.3f;
		whenWin.AddComponent<AudioSource>();
		GameObject canvas = Obj("Canvas");
		// The overlay canvas starts off, with its image fully transparent.
		canvas.AddComponent<Canvas>().enabled = false;
		canvas.AddComponent<Image>().color = new Color(1, 1, 1, 0);
	}
}
