using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads the menu and plays a short session as a player would,
/// printing what the game shows at each step.
/// </summary>
public static class Program
{
	static string Shown(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	public static int Main()
	{
		Scenes.Register();
		Host.Load(Scenes.Menu);
		Host.Run(3);
		System.Console.WriteLine("Menu: quality " + QualitySettings.names[QualitySettings.GetQualityLevel()]
			+ ", volume " + Shown("SoundsLbl") + ", music " + Shown("MusicLbl") + ", play label \"" + Shown("playLbl") + "\"");

		MainMenu menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		menu.StartGame();
		Host.Run(1);
		System.Console.WriteLine("Start pressed: level list open = " + GameObject.Find("CanLoadLevels").GetComponent<Canvas>().enabled);

		menu.LoadLvl(1);
		Host.Frame(0.02f);
		System.Console.WriteLine("Level 1: scene " + Host.LoadedScene + " loaded of " + Application.levelCount);

		Host.Run(5);
		System.Console.WriteLine("Console: " + Shown("ConsoleText"));

		Vector3 start = GameObject.Find("Player").transform.position;
		Host.SetAxis("Vertical", 1);
		Host.Run(2);
		System.Console.WriteLine("Player rolled from " + start + " to " + GameObject.Find("Player").transform.position);
		return 0;
	}
}
