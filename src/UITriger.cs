/*
 * Drives the in-level interface of a Unity game: pausing, showing a lose or win dialog, and
 * leaving through restart, next level or main menu. Start prepares Unity Ads, an AdMob
 * interstitial and an AudioSource, and writes "Reset" into the "gameover" PlayerPrefs key. When
 * flag becomes true, Update calls GameOver a single time. Pause and GameOver freeze play by
 * setting Time.timeScale to 0 and disabling the Rotation component on Steering, and each exit path
 * sets timeScale back to 1 before loading a scene. Level unlocks and coins persist through
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System.Collections;

public class UITriger : MonoBehaviour
{

    /// <summary>
    /// Loaded once in Start; Pause and GameOver show it only when Unity Ads is not ready.
    /// </summary>
    private InterstitialAd interstitial;
    /// <summary>
    /// Menu hides element 4, so this array needs at least five entries or Menu throws
    /// IndexOutOfRangeException.
    /// </summary>
    public Transform[] disablepause;

	public Transform pauseDailog;
	public Transform sucsesDailog;
	public Transform gameOverDailog;
	public Transform loading;
	
	public Transform player;

	public GameObject cube;
	public bool adbool = true;
	public AudioClip horn;

    public void Awake()
    {
    }
	/// <summary>
	/// When true, the next Update runs GameOver.
	/// </summary>
	[HideInInspector]
	public bool flag;

	private bool gameOverOnce = true;

	/// <summary>
	/// Keeps the 500-coin reward and the time text to one write per scene load, even if the win
	/// branch runs again.
	/// </summary>
	private bool rewardOnce = true;

	public Text gameovertime;
	private Transform tempTransform;
	private Transform trucks;
	private Transform tempHolder;


	private static bool addFlag = true;
	private bool callGameOnce = true;
	private int activeVI;

	

    private AudioSource audioSourceInterface;
	public Transform Steering;

    public GameObject Help;
    // Use this for initialization
    AudioSource aud;
    public AudioClip strr;
    public void Start()
    {

        adbool = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        // The component added here is the one that aud and audioSourceInterface then read through
        // GetComponent.
        this.gameObject.AddComponent<AudioSource>();
        aud = GetComponent<AudioSource>();
        strr = Resources.Load("str") as AudioClip;
        gw = Resources.Load("level complete sound") as AudioClip;
        cube = GameObject.Find("life");
        // Clears any result left from an earlier level, so GameOver opens no dialog until new code
        // writes "lose" or "win".
        PlayerPrefs.SetString("gameover", "Reset");
        
        audioSourceInterface = GetComponent<AudioSource>();
        // These two settings keep click sounds audible after Pause sets AudioListener.volume to 0.
        audioSourceInterface.ignoreListenerVolume = true;
        audioSourceInterface.ignoreListenerPause = true;
        // GameObject.Find returns null if no active object is named "Steering", and .transform on
        // that null throws here.
        Steering = GameObject.Find("Steering").transform;

    }
    public AudioClip gw;
    // Update is called once per frame
    public void Update()
    {
        if (flag && gameOverOnce)
        {
            GameOver();
			gameOverOnce = false;
        }
    }

	public void Pause()
    {
        adbool = true;
        if (adbool)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        // The click plays before the listener is muted, through the source that ignores listener
        // volume.
        audioSourceInterface.PlayOneShot(strr);
        Time.timeScale = 0f;
        AudioListener.volume = 0;
		Steering.GetComponent<Rotation> ().enabled = false;
        pauseDailog.gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Runs once per result because Update clears gameOverOnce. Reads the "gameover" key, which
    /// Start resets to "Reset", so only a "lose" or "win" written after the level loads opens a
    /// dialog.
    /// </summary>
    public void GameOver()
    {
        Time.timeScale = 0f;
        print(PlayerPrefs.GetString("gameover"));
  
        if (PlayerPrefs.GetString("gameover") == "lose")
        {
            adbool = true;
            if (adbool)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    adbool = false;
                }
                else if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                    adbool = false;
                }
           
            }
            gameOverDailog.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetString("gameover") == "win")
        {
           print("Before Unlocking Next Level");
            print("Level Numb "+ PlayerPrefs.GetInt("Level").ToString());
            print("Unlock Levels " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod").ToString()+"UnlockedLevel").ToString());
            // A level unlocks only when the finished level equals the highest unlocked one for the
            // current mod. With mod 2, Level 5 and "2UnlockedLevel" at 5, the value becomes 6.
            // Replaying level 3 leaves it at 5.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod").ToString()+"UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                // Values up to 19 are raised by one, so the unlocked count stops at 20.
                if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod").ToString() + "UnlockedLevel") <= 19)
                {
                    PlayerPrefs.SetInt(PlayerPrefs.GetInt("mod").ToString()+"UnlockedLevel", PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod").ToString() + "UnlockedLevel")+ 1);
                }
            }
            print("After Unlocking Next Level");
            print("Level Numb " + PlayerPrefs.GetInt("Level").ToString());
            print("Unlock Levels " + PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod").ToString()+"UnlockedLevel").ToString());

            // Whole seconds of level time, truncated; 42.9 becomes 42.
            int t = (int)Time.timeSinceLevelLoad;
            if (rewardOnce)
            {
                rewardOnce = false;
                // The success dialog's second child must carry a Text component.
                sucsesDailog.GetChild(1).GetComponent<Text>().text = t.ToString() + " sec";
                PlayerPrefs.SetInt("totalEarning", PlayerPrefs.GetInt("totalEarning") + 500);
            }
            adbool = true;
            if (adbool)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    adbool = false;
                }
                else if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                    adbool = false;
                }
             
            }
            sucsesDailog.gameObject.SetActive(true);

          
        }
		Steering.GetComponent<Rotation> ().enabled = false;
        // Both branches add one to "ua", so each GameOver call raises it by one.
        if (PlayerPrefs.GetInt("ua") % 3 == 0)
        {
            PlayerPrefs.SetInt("ua", PlayerPrefs.GetInt("ua") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("ua", PlayerPrefs.GetInt("ua") + 1);
        }
    }
    /// <summary>
    /// Time.timeScale goes back to 1 first because WaitForSeconds in waitandrestart counts scaled
    /// time and would never finish at 0.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        aud.PlayOneShot(strr);
		Steering.GetComponent<Rotation> ().enabled = false;
		AudioListener.volume = 1;
       
        gameOverDailog.gameObject.SetActive(false);
        pauseDailog.gameObject.SetActive(false);
        sucsesDailog.gameObject.SetActive(false);
        loading.gameObject.SetActive(true);
      
        StartCoroutine(waitandrestart());

    }
    /// <summary>
    /// Unlike Restart, this reloads the current scene at once, with no two-second wait.
    /// </summary>
    public void RestartFree()
    {
        Time.timeScale = 1;
        aud.PlayOneShot(strr);
		Steering.GetComponent<Rotation> ().enabled = false;
		AudioListener.volume = 1;

        gameOverDailog.gameObject.SetActive(false);
        pauseDailog.gameObject.SetActive(false);
        sucsesDailog.gameObject.SetActive(false);
        loading.gameObject.SetActive(true);
        Application.LoadLevel(Application.loadedLevelName);
    }
    /// <summary>
    /// Of the methods here, only Resume turns Rotation back on.
    /// </summary>
    public void Resume()
    {
        adbool = false;
        Time.timeScale = 1;
        Steering.GetComponent<Rotation>().enabled = true;
        pauseDailog.gameObject.SetActive(false);
        aud.PlayOneShot(strr);

		AudioListener.volume = 1;


    }



    public void Menu()
    {
        Time.timeScale = 1;
        aud.PlayOneShot(strr);
        AudioListener.volume = 1;
		Steering.GetComponent<Rotation> ().enabled = false;
        
		disablepause[4].gameObject.SetActive(false);
        pauseDailog.gameObject.SetActive(false);
        sucsesDailog.gameObject.SetActive(false);
        gameOverDailog.gameObject.SetActive(false);
        loading.gameObject.SetActive(true);
        // The coroutine is started by its string name, so renaming wait stops it from running
        // without a compile error.
        StartCoroutine("wait");
        

    }
    public void Next()
    {
        Time.timeScale = 1;
        aud.PlayOneShot(strr);
        print("routine");
        // Listener pause is lifted unless the stored "audio" setting is 1.
        if (PlayerPrefs.GetInt("audio") != 1)
        {
			AudioListener.pause = false;
        }

        // Level is raised before the "temp" scene loads, so the next scene reads the new number.
        // With mod 1 and Level 3, the log prints "1Level4".
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        print("Next Level Name "+PlayerPrefs.GetInt("mod").ToString() + "Level" + PlayerPrefs.GetInt("Level").ToString());
        loading.gameObject.SetActive(true);
        sucsesDailog.gameObject.SetActive(false);
        Application.LoadLevel("temp");
        print("clicked");


    }
    



    /// <summary>
    /// Waits two seconds of scaled time while the loading panel shows, then loads "Main".
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Main");
    }

    IEnumerator waitandrestart()
    {
        yield return new WaitForSeconds(2);

        Application.LoadLevel("temp");
    }
  
	IEnumerator W()
    {
        yield return new WaitForSeconds(0.2f);
    }

	}
