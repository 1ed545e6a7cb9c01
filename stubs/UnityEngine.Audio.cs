// Stand-in for Unity's audio: nothing is played; the sources keep their state and every clip
// played is noted in Host.Sounds.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Pause() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Host.Sounds.Add(clip); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Sounds.Add(clip); }
	}
}
