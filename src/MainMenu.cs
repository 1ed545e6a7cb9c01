/*
 * Runs the main menu. At start it restores or picks quality, volume and music settings from
 * PlayerPrefs, marks which levels are unlocked, and signs in to Google Play Games. Three panels
 * (level select, options, shop) are opened by button toggles that close the others, and Update
 * slides each open panel in and each closed one out a step per frame, with the shared played flag
 * letting one slide sound play per press. The volume sliders write to PlayerPrefs as they move,
 * and LoadLvl starts the last scene in the build with the chosen level number saved.
 */
using UnityEngine;
using GooglePlayGames;

public class MainMenu : MonoBehaviour
{
    public UnityEngine.UI.Button StartBut;
    public UnityEngine.UI.Button OptionBut;
    public UnityEngine.UI.Button ShopBut;
    public UnityEngine.UI.Button ExitBut;

    public UnityEngine.UI.Text Quantums;

    /// <summary>
    /// Scratch colours for the title fade; after each step alphaTr holds the line image's alpha,
    /// which gates the second label.
    /// </summary>
    Color alphaTr;
    Color alphaTr2;
    public Color LockLevelCol;

    public UnityEngine.UI.Text ByteLbl;
    public UnityEngine.UI.Text NTLbl;
    public UnityEngine.UI.Image LineImg;

    public UnityEngine.UI.Slider Quality;
    public UnityEngine.UI.Text QualityText;
    public UnityEngine.UI.Slider Sounds;
    public UnityEngine.UI.Text SoundsText;
    public UnityEngine.UI.Slider Music;
    public UnityEngine.UI.Text MusicText;

    public Canvas CanmainMenu;
    public Canvas CanLoadLevels;
    public Canvas CanOptions;
    public Canvas CanShop;

    public int LoadLevelnum;
    public float slideSpeed;
    public int qualityLevel;
    public string CurGraphLevel;
    public float OptionsSlider;

    public int CPUF;
    public int RAM;
    public int GRAM;
    /// <summary>
    /// Last whole percentage seen by either volume slider, used to click only when the percentage
    /// changes.
    /// </summary>
    public int slider;

    public AudioClip slideFXOpen;
    public AudioClip slideFXClose;
    public AudioClip btnPress;
    public AudioClip buyItem;
    /// <summary>
    /// Set by each panel toggle and cleared by the first panel step that moves, so the open or
    /// close sound plays once per press.
    /// </summary>
    bool played;

    bool NewGameActived;
    bool OptionActived;
    bool ExitActived;
    bool ShopActived;
    bool appeared;

    public Transform[] LvlLock;
    public GameObject[] Medals;

    public GameObject[] LevelPreview;

    private string leaderboard = "YOUR_LEADERBOARD_ID";
    #region Messaging
    void Start()
    {
        Time.timeScale = 1;
        CPUF = SystemInfo.processorFrequency;
        RAM = SystemInfo.systemMemorySize;
        GRAM = SystemInfo.graphicsMemorySize;

        if (PlayerPrefs.HasKey("Quality"))
        {
            // Stored levels 0, 1 and 2 map to slider positions 0, 50 and 100.
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
            Quality.value = PlayerPrefs.GetInt("Quality") * 50;
        }
        else
        {
            // A device in neither lower band gets the top quality.
            if (RAM < 512 && CPUF < 1000)
            {
                QualitySettings.SetQualityLevel(0, true);
                Quality.value = 0;
                PlayerPrefs.SetInt("Quality", 0);
            }         
            else if (RAM > 512 && RAM < 1024 && CPUF > 1000 && CPUF < 1400)
            {
                QualitySettings.SetQualityLevel(1, true);
                Quality.value = 50;
                PlayerPrefs.SetInt("Quality", 1);
            }
            else
            {
                QualitySettings.SetQualityLevel(2, true);
                Quality.value = 100;
                PlayerPrefs.SetInt("Quality", 2);
            }
        }

            // Screens taller than 720 pixels are switched to 1280 by 720 full screen.
            if (Screen.height > 720)
        {
            Screen.SetResolution(1280, 720, true);
        }

        if (PlayerPrefs.HasKey("Volume"))
        {
            AudioListener.volume = PlayerPrefs.GetFloat("Volume");
            // Volume is stored from 0 to 1 and shown as a percentage, so 0.9 reads 90.
            SoundsText.text = (PlayerPrefs.GetFloat("Volume") * 100).ToString();
            Sounds.value = PlayerPrefs.GetFloat("Volume");
        }
        else
        {
            AudioListener.volume = 0.90f;
            SoundsText.text = "90";
            Sounds.value = 0.9f;
            PlayerPrefs.SetFloat("Volume", 0.9f);
        }


        if (PlayerPrefs.HasKey("MusicVol"))
        {
            // The music level lives on the Music component of the object named Audio; this.Music
            // is the slider field, not that type.
            Music changeMusicVol = GameObject.Find("Audio").GetComponent<Music>();
            changeMusicVol.MusicVol = PlayerPrefs.GetFloat("MusicVol");
            MusicText.text = (PlayerPrefs.GetFloat("MusicVol") * 100).ToString();
            this.Music.value = PlayerPrefs.GetFloat("MusicVol");
        }
        else
        {
            Music changeMusicVol = GameObject.Find("Audio").GetComponent<Music>();
            changeMusicVol.MusicVol = 0.5f;
            MusicText.text = "50.0";
            this.Music.value = 0.5f;
            PlayerPrefs.SetFloat("MusicVol", 0.5f);
        }

        appeared = false;
        // An existing Level1 key is rewritten as T, the value LoadLvl requires.
        if (PlayerPrefs.HasKey("Level1"))
        {
            PlayerPrefs.SetString("Level1","T");
        }
        // Entry i of LvlLock, LevelPreview and Medals stands for level i + 2, since level 1 has no
        // lock; all three arrays need at least LvlLock.Length entries.
        for (int i = 0; i < LvlLock.Length; i++)
        {
            // Any saved key for that level unlocks it, whatever its value: the preview turns white
            // and the lock hides.
            if (PlayerPrefs.HasKey("Level" + (i + 2).ToString()))
            {
                LevelPreview[i].GetComponent<UnityEngine.UI.Image>().color = Color.white;
                LvlLock[i].gameObject.SetActive(false);
            }
            else
            {
                LevelPreview[i].GetComponent<UnityEngine.UI.Image>().color = LockLevelCol;
                LvlLock[i].gameObject.SetActive(true);
            }

            if(PlayerPrefs.HasKey("Level" + (i + 2).ToString()))
            {
                Medals[i].SetActive(true);
            }
            else
            {
                Medals[i].SetActive(false);
            }
        }

        // Activating Play Games routes the Social API calls below to it.
        PlayGamesPlatform.Activate();

        //ACHIEVMENTS AUTH
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("Successful log in");
            }
            else
            {
                Debug.Log("Failed log in");
            }
        });
    }
    /// <summary>
    /// Snaps the quality slider to 0, 50 or 100 and saves the matching level, but applies a level
    /// only when the slider already sits exactly on i * 50. Update calls it every frame while
    /// options is open, so a drag to 60 saves 1 and snaps to 50 in one frame, and level 1 is
    /// applied on the next.
    /// </summary>
    public void SlidingSittings()
    {
        var names = QualitySettings.names;
        for (var i = 0; i < names.Length; i++)
        {
            if (Quality.value == i * 50)
            {
                QualitySettings.SetQualityLevel(i, true);
                QualityText.text = names[i];
                qualityLevel = i;
            }
        }
        if (Quality.value < 25)
        {
            PlayerPrefs.SetInt("Quality", 0);
            Quality.value = 0;
        }
        else if (Quality.value >= 25 && Quality.value < 75)
        {
            PlayerPrefs.SetInt("Quality", 1);
            Quality.value = 50;
        }
        else if (Quality.value >= 75)
        {
            PlayerPrefs.SetInt("Quality", 2);
            Quality.value = 100;
        }

    }
    /// <summary>
    /// Each panel moves slideSpeed units per frame: while active it slides left until x drops below
    /// 650; while inactive it slides right until x passes 1200, then its canvas is disabled.
    /// </summary>
    void Update()
    {
        if (OptionActived)
        {
            SlidingSittings();
            if (CanOptions.transform.position.x >= 650)
            {
                CanOptions.enabled = true;
                CanOptions.transform.position -= new Vector3(slideSpeed, 0, 0);
                // Blocks run options, level select, shop in that order, so when one press opens a
                // panel and closes another, the first moving block takes the sound; opening
                // options over an open shop plays only the open sound.
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanOptions.transform.position.x <= 1200)
            {
                CanOptions.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanOptions.enabled = false;
            }
        }
        //--------------------------------------------------------------------
        if (NewGameActived)
        {
            if (CanLoadLevels.transform.position.x >= 650)
            {
                CanLoadLevels.enabled = true;
                CanLoadLevels.transform.position -= new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanLoadLevels.transform.position.x <= 1200)
            {
                CanLoadLevels.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanLoadLevels.enabled = false;
            }
        }
        //--------------------------------------------------------------------
        if (ShopActived)
        {
            // The quantum count is re-read from PlayerPrefs every frame the shop is active.
            Quantums.text = PlayerPrefs.GetInt("QuantumCount").ToString();
            if (CanShop.transform.position.x >= 650)
            {
                CanShop.enabled = true;
                CanShop.transform.position -= new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanShop.transform.position.x <= 1200)
            {
                CanShop.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanShop.enabled = false;
            }
        }
    }
    /// <summary>
    /// Performs one step of the same panel movement as Update, without refreshing the quantum
    /// count.
    /// </summary>
    void ResetPanel()
    {
        if (OptionActived)
        {
            SlidingSittings();
            if (CanOptions.transform.position.x >= 650)
            {
                CanOptions.enabled = true;
                CanOptions.transform.position -= new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanOptions.transform.position.x <= 1200)
            {
                CanOptions.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanOptions.enabled = false;
            }
        }
        //--------------------------------------------------------------------
        if (NewGameActived)
        {
            if (CanLoadLevels.transform.position.x >= 650)
            {
                CanLoadLevels.enabled = true;
                CanLoadLevels.transform.position -= new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanLoadLevels.transform.position.x <= 1200)
            {
                CanLoadLevels.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanLoadLevels.enabled = false;
            }
        }
        //--------------------------------------------------------------------
        if (ShopActived)
        {
            if (CanShop.transform.position.x >= 650)
            {
                CanShop.enabled = true;
                CanShop.transform.position -= new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXOpen);
                }
                played = false;
            }
        }
        else
        {
            if (CanShop.transform.position.x <= 1200)
            {
                CanShop.transform.position += new Vector3(slideSpeed, 0, 0);
                if (played == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(slideFXClose);
                }
                played = false;
            }
            else
            {
                CanShop.enabled = false;
            }
        }
    }
    void LateUpdate()
    {
        // Mirrors the quality level currently applied.
        qualityLevel = QualitySettings.GetQualityLevel();
		
        if (appeared == false)
        {
            // Alpha rises by deltaTime / 5, so the label and line take five seconds to go from 0
            // to 1; alphaTr starts fully transparent, so the first check passes.
            if (alphaTr.a < 1)
            {
                alphaTr = ByteLbl.color;
                alphaTr.a += Time.deltaTime / 5;
                ByteLbl.color = alphaTr;
                //------------
                alphaTr = LineImg.color;
                alphaTr.a += Time.deltaTime / 5;
                LineImg.color = alphaTr;
            }
            // If the line starts transparent, the second label begins once it passes 0.25 alpha,
            // about 1.25 seconds in, and appeared is set when that label reaches 1, ending the
            // fade.
            if (alphaTr.a > 0.25f && alphaTr2.a < 1)
            {
                alphaTr2 = NTLbl.color;
                alphaTr2.a += Time.deltaTime / 5;
                NTLbl.color = alphaTr2;
            }
            else if(alphaTr2.a >= 1)
            {
                appeared = true;
            }
        }
    }
    #endregion

    #region Buttons
    public void Exit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Each toggle flips its panel and, when opening, closes the other two; played arms the slide
    /// sound.
    /// </summary>
    public void StartGame()
    {
        NewGameActived = !NewGameActived;
        if (NewGameActived)
        {
            OptionActived = false;
            ShopActived = false;
        }
        played = true;
    }
    public void Option()
    {
        OptionActived = !OptionActived;
        if (OptionActived)
        {
            NewGameActived = false;
            ShopActived = false;
        }
        played = true;

    }
    public void Shop()
    {
        ShopActived = !ShopActived;
        if (ShopActived)
        {
            NewGameActived = false;
            OptionActived = false;
        }
        played = true;
    }


    /// <summary>
    /// Starts the last scene in the build, passing the level through the Level preference. A saved
    /// key must hold T, and then Health is reset to 8. Level 1 with no key also loads but leaves
    /// Health as saved, and any other locked level does nothing.
    /// </summary>
    public void LoadLvl(int number)
    {
        string code = "Level" + number.ToString();
        if (PlayerPrefs.HasKey(code))
        {
            if (PlayerPrefs.GetString(code) == "T")
            {
                PlayerPrefs.SetInt("Health", 8);
                PlayerPrefs.SetInt("Level", number);
                Application.LoadLevel(Application.levelCount - 1);
            }
            else
            {
                Debug.Log("Error");
            }
        }
        else
        {
            if (number == 1)
            {
                PlayerPrefs.SetInt("Level", number);
                Application.LoadLevel(Application.levelCount - 1);
            }
        }
    }
    #endregion

    #region Options

    public void SoundsSlider()
    {
        AudioListener.volume = Sounds.value;
        // FloorToInt drops the fraction: 0.456 shows 45.
        SoundsText.text = (Mathf.FloorToInt(Sounds.value * 100)).ToString();
        int changesnd = Mathf.FloorToInt(Sounds.value * 100);
        PlayerPrefs.SetFloat("Volume", Sounds.value);
        // Plays a soft click only while options is open, and only when the whole percentage
        // differs from the last one stored in slider, so dragging within one percent stays silent.
        if (changesnd > slider && OptionActived == true || changesnd < slider && OptionActived == true)
        {
            GetComponent<AudioSource>().PlayOneShot(btnPress, 0.25f);
        }
        slider = Mathf.FloorToInt(Sounds.value * 100);
    }
    public void MusicSlider()
    {
       
        // The Audio object is looked up by name on every change, so it must exist in the menu
        // scene.
        Music changeMusicVol = GameObject.Find("Audio").GetComponent<Music>();
        changeMusicVol.MusicVol = Music.value;
        MusicText.text = (Mathf.FloorToInt(Music.value * 100)).ToString();
        int MusicVal = Mathf.FloorToInt(Music.value * 100);
        PlayerPrefs.SetFloat("MusicVol", Music.value);
        if (MusicVal > slider && OptionActived == true || MusicVal < slider && OptionActived == true)
        {
            GetComponent<AudioSource>().PlayOneShot(btnPress, 0.25f);
        }
        // Shares slider with SoundsSlider, so the first move after switching sliders compares
        // against the other slider's last percentage.
        slider = Mathf.FloorToInt(Music.value * 100);
    }
    #endregion
    #region GooglePlayServices
    /// <summary>
    /// Repeats the start-up sign-in on demand and only logs the outcome.
    /// </summary>
    public void GoogleEnter()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("You`ve successfilly logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }
    /// <summary>
    /// Opens the platform leaderboard UI through the Social API activated at start.
    /// </summary>
    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    #endregion
}
