// Stand-in for the Google Play Games plug-in, a sign-in service: activating it signs nobody in;
// Social.localUser stays unauthenticated.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public static PlayGamesPlatform Activate()
		{
			if (Instance == null) Instance = new PlayGamesPlatform();
			UnityEngine.Debug.Log("Play Games activated: nobody is signed in");
			return Instance;
		}
	}
}
