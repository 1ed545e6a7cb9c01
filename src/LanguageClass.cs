/*
 * Stores a named, Unity-serializable list of description/value word pairs and looks up a value by
 * its description, returning the input unchanged when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class LanguageClass {

    [SerializeField]
    public string name;
    [SerializeField]
    public List<WordClass> Words = new List<WordClass>();

    public LanguageClass()
    {

    }

    public void AddWord(WordClass word)
    {
        Words.Add(word);
    }

    public void RemooveWord(WordClass word)
    {
        Words.Remove(word);
    }
    /// <summary>
    /// Searches the list in order and returns the value of the first exact, case-sensitive match,
    /// so later duplicates are ignored. For example, "hello" with no matching description returns
    /// "hello".
    /// </summary>
    public string GetWord(string val)
    {
        foreach (var item in Words)
        {
            if (item.description==val)
            {
                return item.value;
            }
        }
        return val;
    }
}
[System.Serializable]
public class WordClass
{
    [SerializeField]
    public string description;
    [SerializeField]
    public string value;

    public WordClass()
    {

    }


}
