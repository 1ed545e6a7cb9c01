using UnityEngine;

public class AfterAdminSpeeh : MonoBehaviour {

	private Console Console;
	private float timer;
	public float LoadTimer;
	private bool load;

	// Use this for initialization
	void Start () {
		load = false;
		Console = GetComponent<Console>();
	}
	
	// Update is called once per frame
	void Update () {
		if (timer >= 0) {
			timer -= Time.deltaTime;
		}
		// The load flag makes the countdown start once, on the first frame the Console is waiting.
		if (Console.waiting && load == false) {
			load = true;
			timer = LoadTimer;
		} 
		if (Console.waiting == true && timer < 0) {
			Application.LoadLevel (0);
		}
	}
}
