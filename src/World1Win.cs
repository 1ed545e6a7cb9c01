/*
 * Plays the end-of-world sequence. Start looks up the Audio, Canvas, Console and main camera
 * objects, turns off the DeathCollider and the Music script, and turns on the noise and tremor
 * effects. It also plays this object's own sound and restarts the console text as VirusSpeech.
 * Each frame the music fades out. Once the console reports waiting, grain rises and the Canvas
 * image fades in. When its alpha passes 1, a 2-second delay starts, and then scene index 17 loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class World1Win : MonoBehaviour {
	
	AudioSource Music;
	public Music MusScript;
	public float DelayTimer;
	public Image BrightScreen;
	public Canvas Canvas;
	
	Color alphaTr;
	DeathCollider DeathColl;
	Console Cons;
	public string VirusSpeech;
	
	Scorpion Enemy;
	
	NoiseAndScratches Noise; 
	
	CameraTremor Tremor;
	bool LoadLevel;
	
	void Start () {
		
		MusScript = GameObject.Find("Audio").GetComponent<Music>(); 
		
		Music = GameObject.Find("Audio").GetComponent<AudioSource>(); 
		Canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		BrightScreen = GameObject.Find("Canvas").GetComponent<Image>();
		DeathColl = GameObject.FindGameObjectWithTag("DeathColl").GetComponent<DeathCollider>();
		
		Canvas.enabled = true;
		DeathColl.enabled = false;
		
		GetComponent<AudioSource>().Play();
		Cons = GameObject.Find("Console").GetComponent<Console>();
		Cons.CharNum = 0;
		Cons.AdminText = VirusSpeech;
		
		Noise = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<NoiseAndScratches>();
		
		Tremor = GetComponent<CameraTremor>();
		
		Noise.enabled = true;
		
		LoadLevel = false;
		
		Tremor.enabled = true;
		MusScript.enabled = false;
	}
	
	void Update () {
		// Volume drops by a third per second, so from 1 it reaches 0 in about 3 seconds.
		Music.volume -= Time.deltaTime / 3f;
		if (DelayTimer > 0 && LoadLevel) {
			DelayTimer -= Time.deltaTime;
		}
		if (DelayTimer <= 0 && LoadLevel) {
			Application.LoadLevel(17);
		}
		// alphaTr starts with alpha 0, so this runs from the first frame the console waits. It
		// adds 0.2 per second, so a fade from 0 takes about 5 seconds.
		if (alphaTr.a <= 1.0f && Cons.waiting) {
			Noise.grainIntensityMax += Time.deltaTime * 1.5f;
			alphaTr = BrightScreen.color;
			alphaTr.a += Time.deltaTime / 5;
			BrightScreen.color = alphaTr;
		}
		// The LoadLevel check lets this run once, so DelayTimer is set to 2 a single time.
		if (alphaTr.a > 1.0f && !LoadLevel) {
			LoadLevel = true;
			DelayTimer = 2f;
		}
	}
}
