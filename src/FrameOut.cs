using UnityEngine;

public class FrameOut : MonoBehaviour {
	public AudioClip Enter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This plays on any trigger entry; the entering collider is not checked.
	/// </summary>
	void OnTriggerEnter () {
		GetComponent<AudioSource> ().PlayOneShot (Enter);
	}
}
