using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean device with nothing saved and the example's scenes registered.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	protected static void Load(int scene)
	{
		Host.Load(scene);
		Host.Frame(0.02f);
	}

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Shown(string name) { return Get<UnityEngine.UI.Text>(name).text; }

	// What the game printed while action ran.
	protected static string Output(System.Action action)
	{
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		try { action(); }
		finally { System.Console.SetOut(console); }
		return output.ToString();
	}
}
