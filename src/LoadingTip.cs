/*
 * Shows a random loading tip chosen by the saved Language value: tipsEN for 0, tipsRU for 1,
 * tipsUA for 2. Any other value leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingTip : MonoBehaviour {
	public Text TipText;
	public string[] tipsEN;
	public string[] tipsRU;
	public string[] tipsUA;

	// Use this for initialization
	void Start () {
		// The index is drawn from the length of tipsEN, so the other arrays must be at least that
		// long.
		int RandomTip = Random.Range (0, tipsEN.Length);
		if (PlayerPrefs.GetInt ("Language") == 1) {
			TipText.text = tipsRU [RandomTip];
		} else if (PlayerPrefs.GetInt ("Language") == 0) {
			TipText.text = tipsEN [RandomTip];
		} else if (PlayerPrefs.GetInt ("Language") == 2) {
			TipText.text = tipsUA [RandomTip];
		}
	}
}
