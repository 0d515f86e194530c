   /*
    * Runs the level-select screen for the current mode. Start reads how many levels that mode has
    * unlocked, plays the animation on those level tiles and resets the stored xaxis and racer
    * values. Each frame, Update keeps the levels strip inside its bounds and moves it by the
    * stored xaxis amount. It then casts a ray from the main camera through the mouse and passes
    * presses to buttonDownFunction and releases to buttonUpExtraFunction. Picking an unlocked tile
    * stores its number under Level and loads that level's scene after a delay, while back or
    * Escape loads VehicleSelection.
    */
   using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour
{

    private RaycastHit hit;

    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject page1;
    public GameObject page2;
    public GameObject[] Levels;
    /// <summary>
    /// 1-based number of the chosen level. Start sets it to 1, a tile click sets it to the tile's
    /// index plus one, and the load coroutines build the scene name from it.
    /// </summary>
    public int levelNum = 1;
	public TextMesh RaceLeftText;
	public GameObject backButton;
    public GameObject nextButton;
    public GameObject loading;
    public int pageNo;
    private Ray myRay;
    /// <summary>
    /// Highest playable level of the current mode, read once in Start; level n may be opened while
    /// n is at most this value.
    /// </summary>
    private int unlockLevelNum;
    public GameObject lockDialog;
    public GameObject lockDialogOkButton;
    public Transform navi_Bars;
    public Transform levels;

    public TextMesh earning;

    private int level_1_races_count = 5;
    private int level_2_races_count = 8;
    private int level_3_races_count = 12;
    private int level_4_races_count = 15;
    private int level_5_races_count = 20;

    void Start()
    {
        PlayerPrefs.SetFloat("xaxis", 0);
       
        // Progress is kept per mode under "<mod>UnlockedLevel", as UITriger writes it. GetInt
        // returns 0 for a missing key, so a first run of a mode seeds it with 1 so that level 1 is
        // always playable.
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod") + "UnlockedLevel") == 0)
        {   PlayerPrefs.SetInt(PlayerPrefs.GetInt("mod") + "UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod") + "UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod") + "UnlockedLevel");
        }
        // Plays the child animation for each unlocked level; Levels must hold at least as many
        // entries as the mode's unlocked levels or this index goes out of range.
        for (int i = 0; i < PlayerPrefs.GetInt(PlayerPrefs.GetInt("mod") + "UnlockedLevel"); i++)
        {
            Levels[i].transform.GetChild(0).GetComponent<Animation>().Play();

        }
        

        PlayerPrefs.SetInt("racer", 0);
        pageNo = 1;
        levelNum = 1;
        unlockLevels(unlockLevelNum);

    }
    void Update()
    {
        // Clamps the strip's local x to the range -62.2 to 1.4 before it is moved.
        if (levels.transform.localPosition.x <= -62.2f)
        {
            levels.transform.localPosition = new Vector3(-62.2f , levels.transform.localPosition.y, levels.transform.localPosition.z);
        }
        if (levels.transform.localPosition.x >= 1.4f)
        {
            levels.transform.localPosition = new Vector3(1.4f, levels.transform.localPosition.y, levels.transform.localPosition.z);
        }

        // Moves the strip each frame by the stored xaxis amount along its own x axis. Start zeroes
        // that value, so the strip stays still until a nonzero value is stored. The move runs
        // after the clamp, so one step can pass a bound for a frame: an unrotated strip at x 1.0
        // with xaxis 0.6 reaches 1.6 and is pulled back to 1.4 on the next frame.
        if (levels.transform.localPosition.x >= -62.2f)
        {
            if (levels.transform.localPosition.x <= 1.4f)
            {
                levels.transform.Translate(PlayerPrefs.GetFloat("xaxis"), 0, 0);
            }
         }

        // Raycast for object clicking
        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Clicks and the page refresh only run while the cursor ray hits a collider, so a changed
        // pageNo is not shown while nothing is under the cursor.
        if (Physics.Raycast(myRay, out hit))
        {
            if (Input.GetMouseButtonDown(0)) // Function executed when mouse button is down
                buttonDownFunction(hit);
            if (Input.GetMouseButtonUp(0))
                buttonUpExtraFunction(hit);

            setButtons();
        }

        // GetKey is true on every frame the key is held, so each such frame starts another
        // waitandplay1 coroutine; each one loads VehicleSelection two seconds after it started.
        if (Input.GetKey(KeyCode.Escape))
        {
            loading.SetActive(true);
               StartCoroutine("waitandplay1");
        }
        
    }

   /// <summary>
   /// Loads the chosen level after two seconds by scene name, so levelNum 3 loads "Level3".
   /// </summary>
   IEnumerator waitandload()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Level" + levelNum);
    }
    void buttonUpExtraFunction(RaycastHit mhit)
    {
        if (mhit.collider.gameObject == backButton.gameObject)
        {
            loading.SetActive(true);
            StartCoroutine("waitandplay1");
        }
        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {
            lockDialog.SetActive(false);
        }
        
    }
    /// <summary>
    /// Runs on mouse-button down and handles level tiles, paging, the lock dialog and navigation.
    /// </summary>
    void buttonDownFunction(RaycastHit mhit)
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (mhit.collider.gameObject == Levels[i].gameObject)
            {
                // setLevelDefault writes 1 to Level and the next lines overwrite it, so the stored
                // value ends as the clicked level, even when that level is locked.
                setLevelDefault();
                levelNum = i+1;
                Debug.Log("Level Number " + levelNum + " is Clicked ");
                PlayerPrefs.SetInt("Level", levelNum);
                // Example: with unlockLevelNum 3, clicking Levels[3] gives levelNum 4, which is
                // above 3, so the lock dialog opens instead of a load.
                if(unlockLevelNum>=levelNum)
                {
                    loading.SetActive(true);
                    StartCoroutine("waitandload");
                }
                else
                {
                    lockDialog.SetActive(true);
                    lockDialog.transform.GetComponent<Animation>().Play();
                }

            }
        }
        // The arrows only set pageNo; setButtons, called later in the same Update, swaps the
        // visible page.
        if (mhit.collider.gameObject == leftButton.gameObject)
        {
            pageNo = 1;
        }
        if (mhit.collider.gameObject == rightButton.gameObject)
        {
            pageNo = 2;
        }
        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {

            // RaceLeftText must have at least three children with SpriteRenderers; closing the
            // dialog hides them and clears the text.
            RaceLeftText.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
            lockDialog.gameObject.SetActive(false);
            RaceLeftText.text = string.Empty;
        }
		if (mhit.collider.gameObject == backButton.gameObject) 
		{
            loading.gameObject.SetActive(true);
            StartCoroutine("waitandplay1");
		}
        if (mhit.collider.gameObject == nextButton.gameObject)
        {

            // Next uses the last clicked levelNum, or 1 if no tile was clicked since Start, and
            // loads it after half a second.
            if(unlockLevelNum>=levelNum)
            {
                loading.SetActive(true);
                StartCoroutine("waitandplay");
            }
            else
            {
                lockDialog.SetActive(true);
                lockDialog.transform.GetComponent<Animation>().Play();

            }
            

        }
    }
    void unlockLevels(int num)
    {
       
    }  
    void setLevelDefault()
    {
        PlayerPrefs.SetInt("Level", 1);
        for (int i = 0; i < Levels.Length; i++)
        {
            int lvlNum = i + 1;
        }

    }
    IEnumerator waitandplay()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Level"+levelNum);
    }
    IEnumerator waitandplay1()
    {
        
        yield return new WaitForSeconds(2);
        Application.LoadLevel("VehicleSelection");
    }
    /// <summary>
    /// Only pageNo values 1 and 2 change the pages; any other value leaves both pages as they are.
    /// </summary>
    public void setButtons()
    {
        if (pageNo == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
        }

        if (pageNo == 2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
        }
    }


}
