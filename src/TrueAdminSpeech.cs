/*
 * Copies the UI Text's string into Console.AdminText once, when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrueAdminSpeech : MonoBehaviour
{
    public Console Console;
    public Text text;

    void Start()
    {
        Console.AdminText = text.text;
    }
}
