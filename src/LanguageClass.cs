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

    public void AddWord(WordClass ford)
    {
        Words.Add(ford);
    }

    public void RemooveWord(WordClass word)
    {
        Words.Remove(word);
    }
    public string GetWord(string val)
    {
        // val is overwritten mid-loop, so later entries match the translation: with a→b then b→c,
        // asking "a" returns "c".
        foreach (var item in Words)
        {
            if (item.description==val)
            {
                val = item.value;
            }
        }
        // With no match, the key comes back unchanged.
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
