/*
 * Toggles a pause state that blurs the main camera, freezes the free-look camera and nearly stops
 * time, then reverses it. pauseActive flips paused with a 0.7 second cooldown. Update eases the
 * blur in before slowing time and fading in the menu buttons, and it stops the Console's typing
 * and sound while paused.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using GooglePlayGames;
using UnityEngine.Advertisements;

public class Pause : MonoBehaviour
{
    public bool paused;
    private BlurOptimized blur;
    private FreeLookCam cam;
    public AdminFirstDialog dialog;
    GameObject console;
    float timer;

    public Image MainMenu;
    public Image Restart;
    public Color alphaTr;
    public AudioClip Active;
    public bool dialogIsPresent;

    public GameObject PauseObj;
    void Start()
    {
        blur = GameObject.Find("MainCamera").GetComponent<BlurOptimized>();
        cam = GameObject.Find("FreeLookCameraRig").GetComponent<FreeLookCam>();
        blur.blurSize = 0;
        console = GameObject.Find("Console");
        Time.timeScale = 1;        
    }
    void Update()
    {
        if (Time.timeScale > 0.5f && timer >= 0)
        { 
            timer -= Time.deltaTime;
        }
        // While paused, time runs at 0.001, so multiplying by 1000 keeps the cooldown near real
        // seconds: 0.001 × 1000 = 1.
        if (Time.timeScale < 0.5f && timer >= 0)
        {
            timer -= Time.deltaTime * 1000;
        }

        if (paused)
        {
            blur.enabled = true;
            cam.enabled = false;
            PauseObj.SetActive(true);

            // Blur grows 10 per second at normal speed, reaching 5 in about half a second before
            // time slows.
            if (blur.blurSize <= 5)
            {
                blur.blurSize += Time.deltaTime * 10;
            }
            else
            {
                Time.timeScale = 0.001f;

                if (alphaTr.a <= 1)
                {
                    alphaTr = Restart.color;
                    // Unscaled time keeps the fade moving while time is slowed; it reaches full
                    // alpha in about 0.2 seconds.
                    alphaTr.a += Time.unscaledDeltaTime * 5;
                    Restart.color = alphaTr;
                    MainMenu.color = alphaTr;
                    Restart.color = alphaTr;
                }

                console.GetComponent<AudioSource>().enabled = false;
                console.GetComponent<Console>().enabled = false;
            }
        }
        else
        {
            if (blur.blurSize > 0)
            {
                // At time scale 0.001 the factor 10000 gives about 10 per real second, matching
                // the rate at which the blur grew.
                blur.blurSize -= Time.deltaTime * 10000;
            }
            else
            {
                PauseObj.SetActive(false);
                blur.enabled = false;
                cam.enabled = true;
                Time.timeScale = 1;
                console.GetComponent<AudioSource>().enabled = true;
                console.GetComponent<Console>().enabled = true;
            }
        }
    }
    public void pauseActive()
    {
        if (timer < 0)
        {
            GetComponent<AudioSource>().PlayOneShot(Active);
            paused = !paused;
            timer = 0.7f;
        }
    }
}
