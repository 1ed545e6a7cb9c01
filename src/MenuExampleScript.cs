/*
 * Runs an options menu. It toggles a panel, steps the language index in the tagged LanguageBase,
 * and saves or restores that index in PlayerPrefs under "Language". Options, ChangeLanguage and
 * Load raise the static OnChange event, so subscribed Localizators redraw.
 */
using UnityEngine;

public class MenuExampleScript : MonoBehaviour
{
    private void Start()
    {
        this.Load();
    }

    public void Options()
    {
        if (this.optionsGO.activeInHierarchy)
        {
            this.optionsGO.SetActive(false);
        }
        else
        {
            this.optionsGO.SetActive(true);
        }
        MenuExampleScript.OnChange();
    }

    public void Back()
    {
        this.optionsGO.SetActive(false);
    }

    public void ChangeLanguage(int i)
    {
        LanguageBase languageBase = GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>();
        // An argument of 0 steps back and any other value steps forward, clamped to the range 0 to
        // Count-1. For example, with 3 languages at index 2, a forward step leaves the index at 2.
        if (i == 0)
        {
            if (languageBase.CurrentLanguage > 0)
            {
                languageBase.CurrentLanguage--;
            }
        }
        else if (languageBase.CurrentLanguage < languageBase.Languages.Count - 1)
        {
            languageBase.CurrentLanguage++;
        }
        MenuExampleScript.OnChange();
    }

    public void Save()
    {
        // Only writes the index and does not raise OnChange, because the displayed language has
        // not changed.
        PlayerPrefs.SetInt("Language", GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().CurrentLanguage);
    }

    public void Load()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().CurrentLanguage = PlayerPrefs.GetInt("Language");
        }
        // Raised even when no key is stored, so texts redraw for whatever index is current.
        MenuExampleScript.OnChange();
    }

    /// <summary>
    /// The event is static, so it is shared by every MenuExampleScript, and any instance raising it
    /// reaches all subscribers.
    /// </summary>
    public static event MenuExampleScript.ChangeLang OnChange;

    public GameObject optionsGO;

    public delegate void ChangeLang();
}
