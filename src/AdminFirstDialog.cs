/*
 * Feeds a scripted dialog to the Console typewriter one line at a time, from the array picked by
 * the saved Language value. Each line is sent Timer seconds after the Console reports waiting.
 * When the lines run out, or a skip arrives from either Skip method, the wall is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class AdminFirstDialog : MonoBehaviour
{
    public GameObject wall;
    public string[] dialogLinesRUS;
    public string[] dialogLinesENG;
    public string[] dialogLinesUA;
    string[] dialogLines;
    public Console consoleText;
    public ControlTip ctrlTip;
    public float Timer;
    public float timer;
    public AudioClip click;

    public int curElement;
    bool textSend = false;

    GameObject SkipBtn;

    void Start()
    {
        curElement = 0;
        consoleText = GameObject.Find("Console").GetComponent<Console>();
        SkipBtn = GameObject.Find("SkipBtn");
        // Language 1 selects Russian, 0 English and 2 Ukrainian lines; any other value leaves
        // dialogLines unset.
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            dialogLines = dialogLinesRUS;
        }
        else if(PlayerPrefs.GetInt("Language") == 0)
        {
            dialogLines = dialogLinesENG;
        }
        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            dialogLines = dialogLinesUA;
        }

    }
    void Update()
    {
        if (timer > 0 && consoleText.waiting == true)
        {
            timer -= Time.deltaTime;
        }

        // With Timer 3: once typing ends, timer resets to 3 and textSend blocks further resets, so
        // the next line goes out 3 seconds later.
        if (timer <= 1.5f && consoleText.waiting == true && textSend == false)
        {
            timer = Timer;
            textSend = true;
        }
        if (timer <= 0 && curElement < dialogLines.Length && textSend == true)
        {
            consoleText.AdminText = "";
            // Zeroing CharNum makes the Console type the new line from its first character.
            consoleText.CharNum = 0;
            consoleText.AdminText = dialogLines[curElement];
            curElement++;
            textSend = false;
        }
        if (timer <= 0 && curElement >= dialogLines.Length)
        {
            ctrlTip.disappearing = true;
            Destroy(wall);
        }
        if (consoleText.skip == true)
        {
            // Jumps to entry 10, so dialogLines needs at least 11 entries; the flag is raised by
            // Console.Skip.
            curElement = 10;
            consoleText.AdminText = dialogLines[curElement];
            curElement++;
            ctrlTip.disappearing = true;
            Destroy(wall);
            consoleText.skip = false;
        }
    }
    public void Skip()
    {
        curElement = 10;
        consoleText.AdminText = "";
        consoleText.CharNum = 0;
        consoleText.AdminText = dialogLines[curElement];
        curElement++;
        Destroy(wall);
        GetComponent<AudioSource>().PlayOneShot(click);
        SkipBtn.SetActive(false);
    }
}
