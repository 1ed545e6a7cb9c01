/*
 * Checks the typing console and the dialogs that feed it: text appears one character at a time
 * with the console's AudioSource playing, then the console sets waiting, goes quiet and blinks a
 * trailing | cursor. The gameplay scene's AdminFirstDialog hands its lines over with a pause
 * between them, can be skipped from either object, and speaks the language saved under the
 * Language key, which tests set before Load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConsoleTests : Game
{
	static Console Console { get { return Get<Console>("Console"); } }

	[Fact]
	public void TheConsoleTypesItsTextThenBlinksACursorAndWaits()
	{
		Load(Scenes.Speech);
		string text = Shown("SpeechText");
		Assert.Equal(text, Console.AdminText);
		Assert.Equal(text.Substring(0, 1), Shown("ConsoleText"));
		Assert.True(Console.GetComponent<AudioSource>().isPlaying);
		Assert.False(Console.waiting);
		// Starts at 1 to count the frame Load already ran.
		int frames = 1;
		while (!Console.waiting)
		{
			Host.Frame(0.02f);
			frames++;
		}
		// The window allows 2 to 5 frames per character, about 0.04 to 0.1 s at 0.02 s frames,
		// with slack at the ends; a 10-character text gives 18 to 51 frames.
		Assert.InRange(frames, text.Length * 2 - 2, text.Length * 5 + 1);
		Assert.False(Console.GetComponent<AudioSource>().isPlaying);
		HashSet<string> seen = new HashSet<string>();
		// Sixty frames, 1.2 s, must cover at least one full blink, so both the bare text and the
		// text with the cursor are seen.
		for (int i = 0; i < 60; i++)
		{
			Host.Frame(0.02f);
			seen.Add(Shown("ConsoleText"));
		}
		Assert.Equal(new HashSet<string> { text, text + "|" }, seen);
	}

	[Fact]
	public void WithNoTextOnlyTheCursorBlinks()
	{
		Load(Scenes.Gameplay);
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 60; i++)
		{
			Host.Frame(0.02f);
			seen.Add(Shown("ConsoleText"));
		}
		Assert.Equal(new HashSet<string> { "", "|" }, seen);
		Assert.True(Console.waiting);
	}

	[Fact]
	public void TheDialogTypesEachLineAfterAPauseThenFreesTheWay()
	{
		Load(Scenes.Gameplay);
		AdminFirstDialog dialog = Get<AdminFirstDialog>("Dialog");
		Host.Run(2.1f);
		Assert.Equal(dialog.dialogLinesENG[0], Console.AdminText);
		while (!Console.waiting) Host.Frame(0.02f);
		// The next line must arrive between 1.9 and 2.1 s after the first finishes typing.
		Host.Run(1.9f);
		Assert.Equal(dialog.dialogLinesENG[0], Console.AdminText);
		Host.Run(0.2f);
		Assert.Equal(dialog.dialogLinesENG[1], Console.AdminText);
		Assert.NotNull(GameObject.Find("Wall"));
		Host.Run(45);
		Assert.Equal(dialog.dialogLinesENG[10], Shown("ConsoleText").TrimEnd('|'));
		Assert.Null(GameObject.Find("Wall"));
		Assert.True(dialog.ctrlTip.disappearing);
	}

	[Fact]
	public void TheDialogSpeaksTheSavedLanguage()
	{
		PlayerPrefs.SetInt("Language", 2);
		Load(Scenes.Gameplay);
		Host.Run(3);
		Assert.StartsWith("Привіт", Shown("ConsoleText"));
	}

	[Fact]
	public void SkippingOnTheConsoleJumpsToTheLastLineAndRemovesTheWall()
	{
		Load(Scenes.Gameplay);
		Host.Run(3);
		GameObject.Find("Console").SendMessage("Skip");
		Assert.Null(GameObject.Find("SkipBtn"));
		Host.Frame(0.02f);
		AdminFirstDialog dialog = Get<AdminFirstDialog>("Dialog");
		Assert.Equal(dialog.dialogLinesENG[10], Console.AdminText);
		// 11 is one past index 10, the last line, so the dialog has nothing left to hand over.
		Assert.Equal(11, dialog.curElement);
		Assert.False(Console.skip);
		Assert.Null(GameObject.Find("Wall"));
		Assert.True(dialog.ctrlTip.disappearing);
	}

	[Fact]
	public void SkippingOnTheDialogClicksAndHidesTheButton()
	{
		Load(Scenes.Gameplay);
		AdminFirstDialog dialog = Get<AdminFirstDialog>("Dialog");
		GameObject.Find("Dialog").SendMessage("Skip");
		Host.Frame(0.02f);
		Assert.Equal(dialog.dialogLinesENG[10], Console.AdminText);
		Assert.Equal(dialog.dialogLinesENG[10].Substring(0, 1), Shown("ConsoleText"));
		Assert.Contains(dialog.click, Host.Sounds);
		Assert.Null(GameObject.Find("SkipBtn"));
		Assert.Null(GameObject.Find("Wall"));
	}

	[Fact]
	public void TheControlTipFadesOutAndStops()
	{
		Load(Scenes.Gameplay);
		ControlTip tip = Get<ControlTip>("ControlTip");
		tip.disappearing = true;
		Host.Run(0.5f);
		// Alpha near 0.5 after half a second fits a fade from 1 at about 1 per second, so by 1.1 s
		// it has passed 0 and everything is switched off.
		Assert.InRange(tip.CamCtrl.color.a, 0.4f, 0.6f);
		Host.Run(0.6f);
		Assert.False(tip.CamCtrl.enabled || tip.JskCtrl.enabled || tip.enabled);
		Assert.True(tip.JskCtrl.color.a <= 0);
	}

	[Fact]
	public void TheSpeechReturnsToTheMenuOnceTypedAndAfterItsTimer()
	{
		Load(Scenes.Speech);
		while (!Console.waiting) Host.Frame(0.02f);
		// The menu must load between 2.9 and 3.1 s after typing ends.
		Host.Run(2.9f);
		Assert.Equal(Scenes.Speech, Host.LoadedScene);
		Host.Run(0.2f);
		Assert.Equal(Scenes.Menu, Host.LoadedScene);
	}

	[Fact]
	public void TheLoadingTipIsInTheSavedLanguage()
	{
		PlayerPrefs.SetInt("Language", 1);
		Load(Scenes.Gameplay);
		Assert.Contains(Shown("TipText"), Get<LoadingTip>("LoadingTip").tipsRU);
	}
}
