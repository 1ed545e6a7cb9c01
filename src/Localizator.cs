/*
 * Sets the text of a UI Text on the same object, or else a Console's AdminText, to the word for
 * uid in the current language. It redraws at Start and whenever either static OnChange event
 * fires, and it is subscribed only while enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Localizator : MonoBehaviour
{
    private void Start()
    {
        this.RedRaw();
    }

    private void OnEnable()
    {
        Localization.OnChange += this.RedRaw;
        MenuExampleScript.OnChange += this.RedRaw;
    }

    private void OnDisable()
    {
        // Static events hold references to their handlers, so removing them here stops redraws on
        // disabled or destroyed objects.
        Localization.OnChange -= this.RedRaw;
        MenuExampleScript.OnChange -= this.RedRaw;
    }

    public void RedRaw()
    {
        if (base.GetComponent<Text>() != null)
        {
            // The LanguageBase is looked up by tag on every redraw. CurrentLanguage must be a
            // valid index into Languages. Text takes precedence, so the Console branch runs only
            // when no Text is present.
            base.GetComponent<Text>().text = GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().Languages[GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().CurrentLanguage].GetWord(this.uid);
            return;
        }
        if (base.GetComponent<Console>() != null)
        {
            base.GetComponent<Console>().AdminText = GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().Languages[GameObject.FindWithTag("LanguageBase").GetComponent<LanguageBase>().CurrentLanguage].GetWord(this.uid);
        }
    }

    public string uid;
}
