/*
 * Checks how the chosen language is stored under the "Language" PlayerPrefs key, restored and
 * shown on labels. Tests act through Localization, MenuExampleScript or a new Translater, then
 * read label text with Shown and the current index from the tagged LanguageBase. The two schemes
 * number languages differently: LanguageBase shows Russian labels at 1 and Ukrainian at 2, while
 * Translater stores Russian as 0 and Ukrainian as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : Game
{
	/// <summary>
	/// The object is looked up by tag on every read, so after a reload this returns whichever
	/// LanguageBase is tagged at that moment.
	/// </summary>
	static LanguageBase Base { get { return GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>(); } }

	[Fact]
	public void ChoosingALanguageSavesItAndRedrawsTheLabels()
	{
		Load(Scenes.Menu);
		Localization localization = Get<Localization>("Localization");
		localization.LandList.value = 1;
		localization.ChangeLanguage();
		Assert.Equal(1, Base.CurrentLanguage);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.Equal("Играть", Shown("playLbl"));
		Assert.Equal("Магазин", Shown("shopLbl"));
		// Exactly one click is recorded, and choosing the same index again keeps it at one, so an
		// unchanged choice plays no click.
		Assert.Single(Host.Sounds, localization.click);
		localization.ChangeLanguage();
		Assert.Single(Host.Sounds, localization.click);
	}

	[Fact]
	public void TheSavedLanguageIsRestoredAndAnUnknownUidShowsItself()
	{
		PlayerPrefs.SetInt("Language", 2);
		Load(Scenes.Menu);
		Assert.Equal(2, Get<Localization>("Localization").LandList.value);
		Assert.Equal("Грати", Shown("playLbl"));
		// A label added after the scene started, whose uid has no entry, shows the uid itself once
		// a frame has run.
		GameObject credits = new GameObject("creditsLbl");
		credits.AddComponent<Text>();
		credits.AddComponent<Localizator>().uid = "credits";
		Host.Frame(0.02f);
		Assert.Equal("credits", Shown("creditsLbl"));
	}

	[Fact]
	public void LoadingTheMenuAgainKeepsTheFirstLanguageBase()
	{
		Load(Scenes.Menu);
		LanguageBase first = Base;
		Localization localization = Get<Localization>("Localization");
		localization.LandList.value = 2;
		localization.ChangeLanguage();
		// After the reload only one tagged base remains, the first instance, still holding index
		// 2.
		Application.LoadLevel(Scenes.Menu);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		Assert.Single(GameObject.FindGameObjectsWithTag("LanguageBase"));
		Assert.Same(first, Base);
		Assert.Equal(2, first.CurrentLanguage);
		Assert.Equal("Налаштування", Shown("optionsLbl"));
	}

	[Fact]
	public void MenuExampleScriptStepsThroughLanguagesAndKeepsTheChoice()
	{
		Load(Scenes.Menu);
		MenuExampleScript example = Get<MenuExampleScript>("MenuExampleScript");
		example.Options();
		Assert.NotNull(GameObject.Find("LanguageOptions"));
		example.Options();
		Assert.Null(GameObject.Find("LanguageOptions"));
		// The argument steps rather than sets: after 1, 5 and 1 the index is 2, and a 0 from there
		// brings back the index-1 shop label.
		example.ChangeLanguage(0);
		Assert.Equal(0, Base.CurrentLanguage);
		example.ChangeLanguage(1);
		example.ChangeLanguage(5);
		example.ChangeLanguage(1);
		Assert.Equal(2, Base.CurrentLanguage);
		Assert.Equal("Крамниця", Shown("shopLbl"));
		example.Save();
		Assert.Equal(2, PlayerPrefs.GetInt("Language"));
		example.ChangeLanguage(0);
		Assert.Equal("Магазин", Shown("shopLbl"));
		example.Load();
		Assert.Equal(2, Base.CurrentLanguage);
		Assert.Equal("Крамниця", Shown("shopLbl"));
	}

	[Fact]
	public void AChoiceSavedByMenuExampleScriptReachesTheDialog()
	{
		Load(Scenes.Menu);
		MenuExampleScript example = Get<MenuExampleScript>("MenuExampleScript");
		example.ChangeLanguage(1);
		example.Save();
		Load(Scenes.Gameplay);
		Host.Run(3);
		Assert.StartsWith("Привет", Shown("ConsoleText"));
	}

	[Theory]
	[InlineData(false, Translater.EnumLang.English)]
	[InlineData(true, Translater.EnumLang.Ukrainian)]
	public void TranslaterRestoresTheLanguageAndSavesItEveryFrame(bool saved, Translater.EnumLang expected)
	{
		// With nothing saved the Translater starts on English; it writes its language back on the
		// first frame, and switching to Russian stores 0 on the next.
		if (saved) PlayerPrefs.SetInt("Language", 1);
		Translater translater = new GameObject("Translater").AddComponent<Translater>();
		Host.Frame(0.02f);
		Assert.Equal(expected, translater.curLang);
		Assert.Equal((int)expected, PlayerPrefs.GetInt("Language"));
		translater.curLang = Translater.EnumLang.Russian;
		Host.Frame(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
	}
}
