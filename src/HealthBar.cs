/*
 * Shows the player's health as up to four active icons and saves it to the Health PlayerPrefs key.
 * At Start the value is loaded from that key when the key exists.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

	public int HP;
	public GameObject[] HPobj ;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("Health")) {
			HP = PlayerPrefs.GetInt ("Health");
		}
	}

	// Используется с постоянной частотой
	void FixedUpdate () {
		
		// Values above the icon count are capped at 4, so the switch below expects exactly four
		// icons.
		if (HP > HPobj.Length) {
			HP = 4;
		}
		
		switch (HP) {
		// Zero and negative values leave the icons as they were and save nothing.
		case 0:
			break;
		case 1:
			HPobj [0].SetActive (true);
			HPobj [1].SetActive (false);
			HPobj [2].SetActive (false);
			HPobj [3].SetActive (false);
			PlayerPrefs.SetInt ("Health", 1);
			break;
		case 2:
			HPobj [0].SetActive (true);
			HPobj [1].SetActive (true);
			HPobj [2].SetActive (false);
			HPobj [3].SetActive (false);
			PlayerPrefs.SetInt ("Health", 2);
			break;
		case 3:
			HPobj [0].SetActive (true);
			HPobj [1].SetActive (true);
			HPobj [2].SetActive (true);
			HPobj [3].SetActive (false);
			PlayerPrefs.SetInt ("Health", 3);
			break;
		case 4:
			HPobj [0].SetActive (true);
			HPobj [1].SetActive (true);
			HPobj [2].SetActive (true);
			HPobj [3].SetActive (true);
			PlayerPrefs.SetInt ("Health", 4);
			break;
		}
	}
}
