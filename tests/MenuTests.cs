/*
 * Checks the main menu through MainMenu and the objects it drives: first-start defaults, quality
 * picked from device figures, restored settings, sliding panels, option sliders, level loading,
 * Play Games sign-in and quantum achievements. Each test seeds PlayerPrefs, loads the menu,
 * advances simulated time with Host, then reads scene objects, label text and saved keys.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	MainMenu Menu { get { return Get<MainMenu>("MainMenu"); } }

	[Fact]
	public void FirstStartAppliesDefaultsShowsLevelLocksAndFadesTheTitleIn()
	{
		// Level keys are one-based while lock, preview and medal objects are numbered one lower:
		// an unlocked Level3 removes LvlLock2 and shows Medal2, while LvlLock1 stays for the
		// unsaved Level2.
		PlayerPrefs.SetString("Level3", "T");
		Load(Scenes.Menu);
		// With nothing saved, sound starts at 0.9 and music at 0.5; the music source only takes
		// its volume a frame later.
		Assert.Equal(0.9f, AudioListener.volume);
		Assert.Equal("90", Shown("SoundsLbl"));
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVol"));
		Assert.Equal("50.0", Shown("MusicLbl"));
		Host.Frame(0.02f);
		Assert.Equal(0.5f, Get<AudioSource>("Audio").volume);
		Assert.True(GameObject.Find("LvlLock1").activeSelf);
		Assert.Equal(Menu.LockLevelCol, Get<Image>("LevelPreview1").color);
		Assert.Null(GameObject.Find("Medal1"));
		Assert.Null(GameObject.Find("LvlLock2"));
		Assert.Equal(Color.white, Get<Image>("LevelPreview2").color);
		Assert.NotNull(GameObject.Find("Medal2"));
		Host.Run(8);
		Assert.True(Get<Text>("ByteLbl").color.a >= 1 && Get<Image>("LineImg").color.a >= 1 && Get<Text>("NTLbl").color.a >= 1);
	}

	[Theory]
	[InlineData(256, 800, 0)]
	[InlineData(768, 1200, 1)]
	[InlineData(2048, 2000, 2)]
	public void QualityWithNothingSavedFollowsTheDevicesBand(int ram, int cpu, int quality)
	{
		// The three memory and clock pairs land in quality levels 0, 1 and 2, and the slider holds
		// each level times 50, so 0, 50 and 100.
		SystemInfo.systemMemorySize = ram;
		SystemInfo.processorFrequency = cpu;
		Load(Scenes.Menu);
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Equal(quality, PlayerPrefs.GetInt("Quality"));
		Assert.Equal(quality * 50, Menu.Quality.value);
	}

	[Fact]
	public void SavedSettingsAreRestored()
	{
		PlayerPrefs.SetInt("Quality", 1);
		PlayerPrefs.SetFloat("Volume", 0.4f);
		PlayerPrefs.SetFloat("MusicVol", 0.2f);
		Load(Scenes.Menu);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(50, Menu.Quality.value);
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal(0.4f, Menu.Sounds.value);
		Assert.Equal(0.2f, Get<Music>("Audio").MusicVol);
		Assert.Equal(0.2f, Menu.Music.value);
	}

	[Fact]
	public void EachPanelSlidesInAndOpeningOneClosesTheOthers()
	{
		Load(Scenes.Menu);
		Menu.StartGame();
		Host.Run(1);
		Canvas levels = Get<Canvas>("CanLoadLevels"), options = Get<Canvas>("CanOptions");
		// After one second an opened canvas is enabled and has slid left of x 650; opening another
		// disables it and moves it past x 1200.
		Assert.True(levels.enabled && levels.transform.position.x < 650);
		Menu.Option();
		Host.Run(1);
		Assert.True(options.enabled && options.transform.position.x < 650);
		Assert.True(!levels.enabled && levels.transform.position.x > 1200);
		Menu.Shop();
		Host.Run(1);
		Assert.True(Get<Canvas>("CanShop").enabled && !options.enabled);
		Menu.Shop();
		Host.Run(1);
		Assert.False(Get<Canvas>("CanShop").enabled);
	}

	[Fact]
	public void OptionsSnapQualityAndSaveVolumesAndSensitivity()
	{
		PlayerPrefs.SetFloat("CameraSensitivity", 5);
		Load(Scenes.Menu);
		Assert.Equal("5", Shown("SensitivityLbl"));
		Menu.Option();
		// A value of 60 snaps to 50 within 0.1 s, which selects level 1, labelled Medium, and
		// saves it.
		Menu.Quality.value = 60;
		Host.Run(0.1f);
		Assert.Equal(50, Menu.Quality.value);
		Assert.Equal("Medium", Shown("QualityLbl"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
		Menu.Sounds.value = 0.4f;
		// SendMessage calls SoundsSlider by name; the volume applies at once and is saved.
		GameObject.Find("MainMenu").SendMessage("SoundsSlider");
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal("40", Shown("SoundsLbl"));
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Volume"));
		Menu.Music.value = 0.3f;
		// Music reaches the audio source only after a frame, and its label here reads "30" with no
		// decimal.
		Menu.MusicSlider();
		Host.Frame(0.02f);
		Assert.Equal(0.3f, Get<AudioSource>("Audio").volume);
		Assert.Equal("30", Shown("MusicLbl"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVol"));
		Get<Slider>("SensitivitySlider").value = 2;
		Host.Frame(0.02f);
		Assert.Equal(2, PlayerPrefs.GetFloat("CameraSensitivity"));
	}

	[Fact]
	public void AnUnlockedLevelLoadsTheGameplayWithFullHealth()
	{
		PlayerPrefs.SetString("Level3", "T");
		Load(Scenes.Menu);
		// An unlocked level writes full health of 8 and the level number before the gameplay scene
		// loads.
		Menu.LoadLvl(3);
		Host.Frame(0.02f);
		Assert.Equal(Scenes.Gameplay, Host.LoadedScene);
		Assert.Equal(8, PlayerPrefs.GetInt("Health"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void ALockedLevelKeepsTheMenuWhileLevelOneLoadsWithNoKey()
	{
		PlayerPrefs.SetString("Level2", "F");
		Load(Scenes.Menu);
		// A level saved as "F" keeps the menu, while level 1 loads with no key and leaves Health
		// unset.
		Menu.LoadLvl(2);
		Host.Frame(0.02f);
		Assert.Equal(Scenes.Menu, Host.LoadedScene);
		Menu.LoadLvl(1);
		Host.Frame(0.02f);
		Assert.Equal(Scenes.Gameplay, Host.LoadedScene);
		Assert.False(PlayerPrefs.HasKey("Health"));
	}

	[Fact]
	public void PlayGamesSignsNobodyInAndTheMenuGoesOn()
	{
		// Output captures the log while signing in and opening the leaderboard; both report
		// failure and no user is authenticated.
		string said = Output(() =>
		{
			Load(Scenes.Menu);
			Menu.GoogleEnter();
			Menu.ShowLeaderboard();
			Host.Run(1);
		});
		Assert.NotNull(PlayGamesPlatform.Instance);
		Assert.False(Social.localUser.authenticated);
		Assert.Contains("Failed log in", said);
		Assert.Contains("Login failed", said);
		Menu.Exit();
		Assert.True(Host.Quitting);
	}

	[Theory]
	[InlineData(0, false, false)]
	[InlineData(3, true, false)]
	[InlineData(10, true, true)]
	public void AchievementsFollowTheQuantaCollected(int quanta, bool first, bool tenth)
	{
		// Zero quanta earn nothing, three earn only FirstQuantum, and ten earn both keys.
		PlayerPrefs.SetInt("QuantumCount", quanta);
		Load(Scenes.Menu);
		Host.Run(0.1f);
		Assert.Equal(first, PlayerPrefs.HasKey("FirstQuantum"));
		Assert.Equal(tenth, PlayerPrefs.HasKey("QuantumsX10"));
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void ParticlesShowOnlyAtTopQuality(int quality, bool shown)
	{
		PlayerPrefs.SetInt("Quality", quality);
		Load(Scenes.Menu);
		Assert.Equal(shown, GameObject.Find("Dot") != null);
		Assert.Equal(shown, GameObject.Find("Square") != null);
	}
}
