/*
 * Applies a saved music volume to the AudioSource on the object named Audio, storing a default of
 * 0.3 on first run.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public float MusicVol;
	private AudioSource SceneMusic;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("MusicVol")) {
			MusicVol = PlayerPrefs.GetFloat ("MusicVol");
		} else {
			MusicVol = 0.3f;
			PlayerPrefs.SetFloat ("MusicVol", MusicVol);
		}
		SceneMusic = GameObject.Find("Audio").GetComponent<AudioSource>();
	}

	void LateUpdate () {
		// The volume is set every frame, so a change to MusicVol takes effect at once.
		SceneMusic.volume = MusicVol;
    }
}
