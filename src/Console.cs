/*
 * Types AdminText into a UI Text one character at a time, with a keyboard sound and a blinking
 * cursor, and reports through waiting when it is idle or done. The work runs in LateUpdate, after
 * the dialog script's Update may have set a new line in the same frame. Skip clears the text and
 * raises skip for that script to consume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using System;

public class Console : MonoBehaviour
{
    private Text ConsoleText;
    public float Timer;
    public float InputTimer;
    public string AdminText;
    
    private char[] TextArray;
    public int CharNum;

    public AudioClip keyboard;
    public AudioClip click;
    GameObject SkipBtn;
    public bool waiting;
    public bool skip;
    void Start ()
    {
        ConsoleText = GameObject.Find("ConsoleText").GetComponent<Text>();
        SkipBtn = GameObject.Find("SkipBtn");
    }
    void LateUpdate ()
    {
        // Timer drives a one-second cursor blink: from 1 down to 0.5 the cursor shows, below 0.5
        // it hides, and below 0 it is reset to 1.
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }

        if (InputTimer > 0)
        {
            InputTimer -= Time.deltaTime;
        }

        if (AdminText == "")
        {
            CharNum = 0;

            if (Timer >= 0.5f)
            {
                ConsoleText.text = "|";
            }
            else if (Timer <= 0.5f && Timer >= 0)
            {
                ConsoleText.text = "";
            }
            else if (Timer <= 0)
            {
                Timer = 1;
            }
            waiting = true;
        }
        else
        {
            Input(AdminText);
        }
    }
    void Input(string Text)
    {
        // Rebuilt every frame, so a changed AdminText takes effect at once.
        TextArray = Text.ToCharArray();

        if (InputTimer <= 0 && CharNum <= TextArray.Length - 1)
        {
            waiting = false;
            if (CharNum == 0)
            {
                ConsoleText.text = "";
                GetComponent<AudioSource>().Play();
            }

            ConsoleText.text += TextArray[CharNum];
            CharNum++;

            // Each next character waits a random 0.03 to 0.1 seconds.
            InputTimer = UnityEngine.Random.Range(0.03f, 0.1f);
        }
        else if (CharNum > TextArray.Length - 1)
        {
            waiting = true;
            GetComponent<AudioSource>().Pause();

            if (Timer >= 0.5f)
            {
                ConsoleText.text = AdminText + "|";
            }
            else if (Timer <= 0.5f && Timer >= 0)
            {
                ConsoleText.text = AdminText;
            }
            else if (Timer <= 0)
            {
                Timer = 1;
                ConsoleText.text = AdminText;
            }
        }
    }
    public void Skip()
    {
        AdminText = "";
        CharNum = 0;
        GetComponent<AudioSource>().PlayOneShot(click);
        SkipBtn.SetActive(false);
        skip = true;
    }
}
