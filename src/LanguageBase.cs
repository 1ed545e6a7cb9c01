/*
 * Keeps a list of LanguageClass entries and a CurrentLanguage index that picks the active entry.
 * Other scripts find it by the LanguageBase tag and read Languages[CurrentLanguage].
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LanguageBase : MonoBehaviour
{
    public LanguageClass AddLanguage(LanguageClass newlang)
    {
        // Returns the same reference it was given, so a caller can add an entry and keep using it
        // in one expression.
        this.Languages.Add(newlang);
        return newlang;
    }

    public void DeleteLanguage(LanguageClass langtoremoove)
    {
        this.Languages.Remove(langtoremoove);
    }

    private void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        // The count includes this object, so a value above one means another copy already survived
        // a scene load, and the newer copy removes itself.
        if (UnityEngine.Object.FindObjectsOfType(typeof(LanguageBase)).Length > 1)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    [SerializeField]
    public int CurrentLanguage;

    [SerializeField]
    public List<LanguageClass> Languages = new List<LanguageClass>();
}
