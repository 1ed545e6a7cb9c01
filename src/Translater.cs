/*
 * Keeps the current language in the Language preference, reading it at start (defaulting to
 * English) and writing it back every frame.
 */
using UnityEngine;

public class Translater : MonoBehaviour
{
    public enum EnumLang
    {
        Russian, Ukrainian, English, Germanish, Spanish, Chinese
    }

    public EnumLang curLang;

    [System.Serializable]
    public class Language
    {
        public string[] Text;
    }

    public Language[] Lang;

    void Start()
    {
        if(PlayerPrefs.HasKey("Language"))
        {
            // The saved integer is cast by enum order: 0 Russian, 1 Ukrainian, 2 English.
            curLang = (EnumLang)PlayerPrefs.GetInt("Language");
        } else
        {
            curLang = EnumLang.English;
        }

    }

    void Update()
    {
        SaveLang((int)curLang);
    }

    void SaveLang(int Lang)
    {
        PlayerPrefs.SetInt("Language", Lang);
    }
}
