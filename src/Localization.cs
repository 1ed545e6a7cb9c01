/*
 * Keeps the language dropdown, the tagged LanguageBase object and the Language PlayerPrefs key in
 * step, and raises OnChange so listeners refresh their text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {
	public Dropdown LandList;
	public AudioClip click;

	public delegate void ChangeLang();
	public static event ChangeLang OnChange;

	void Start () {
		LanguageBase _languageBase = GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>();
        // A missing key reads as 0, which selects the first dropdown entry.
        _languageBase.CurrentLanguage = PlayerPrefs.GetInt ("Language");
		LandList.value = _languageBase.CurrentLanguage;
        OnChange();
	}

	// Update is called once per frame
	void Update () {
	}

	public void ChangeLanguage() {
		int tmpLanguage = LandList.value;
		LanguageBase _languageBase = GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>();
		// The click sound plays only when the selection actually changes.
		if (_languageBase.CurrentLanguage < tmpLanguage || _languageBase.CurrentLanguage > tmpLanguage) {
			GetComponent<AudioSource> ().PlayOneShot (click);
		}
		_languageBase.CurrentLanguage = LandList.value;
		PlayerPrefs.SetInt ("Language", GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().CurrentLanguage);
		OnChange();
	}
}
