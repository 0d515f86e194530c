   /*
    * Runs the mode-choice screen and its purchase flow, backed by PlayerPrefs. Start shows the
    * saved earnings and hides the first child of each mode entry the player already owns. Each
    * mode button either stores its number under "mod" and loads LevelSelection after two seconds,
    * or calls UnlockMod. UnlockMod checks the balance against that mode's price and opens either
    * the confirm dialog or the low-cash dialog. buyYes then charges the mode that UnlockMod left
    * in selectedMod and marks it owned. The bus mode (0) has no ownership check.
    */
   using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModSelection : MonoBehaviour
{
    public Transform mods;
    public Transform loading;
    public Transform unlockDailog;
    public Transform lowCash;
    /// <summary>
    /// Mode that is waiting for purchase confirmation. It is set only when the balance covers the
    /// price and stays 0 until then, so buyYes changes nothing before a successful UnlockMod.
    /// </summary>
    private int selectedMod;
    public Text Earning;

	void Start ()
    {
        Earning.text = "$" + PlayerPrefs.GetInt("totalEarning").ToString();
        // Child n of mods belongs to mode n (1 truck, 2 pickup, 3 tractor), and the child's first
        // child is hidden once that mode is owned.
        if (PlayerPrefs.GetInt("truckMod") == 1)
        {
            mods.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("pickUpMod") == 1)
        {
            mods.GetChild(2).GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("tractorMod") == 1)
        {
            mods.GetChild(3).GetChild(0).gameObject.SetActive(false);
        }
	}

    void Update()
    {
        // GetKey repeats while the key is held, so BackButton runs on each of those frames and
        // each call starts a LoadMain coroutine.
        if (Input.GetKey(KeyCode.Escape))
        {

            BackButton();

        }
    }
    public void ModBus()
    {
        PlayerPrefs.SetInt("mod",0);
        loading.gameObject.SetActive(true);
        StartCoroutine(wait());
    }

    public void ModTruck()
    {
        if(PlayerPrefs.GetInt("truckMod")==1)
        {
            PlayerPrefs.SetInt("mod",1);
            loading.gameObject.SetActive(true);
            StartCoroutine(wait());
        }
        else
            UnlockMod(1);
    }

    public void ModPickUp()
    {
        if (PlayerPrefs.GetInt("pickUpMod") == 1)
        {
            PlayerPrefs.SetInt("mod", 2);
            loading.gameObject.SetActive(true);
            StartCoroutine(wait());
        }
        else
            UnlockMod(2);
    }

    public void ModTractor()
    {
        if (PlayerPrefs.GetInt("tractorMod") == 1)
        {
            PlayerPrefs.SetInt("mod", 3);
            loading.gameObject.SetActive(true);
            StartCoroutine(wait());
        }
        else
            UnlockMod(3);
    }

    /// <summary>
    /// Prices are 2000 for truck, 3500 for pickup and 5000 for tractor. Example: with 3000 earned,
    /// i of 2 fails 3000 &gt;= 3500 and opens the low-cash dialog.
    /// </summary>
    public void UnlockMod(int i)
    {
        if (i == 1)
        {
            if (PlayerPrefs.GetInt("totalEarning") >= 2000)
            {
                selectedMod = 1;
                unlockDailog.gameObject.SetActive(true);
            }

            else
                lowCash.gameObject.SetActive(true);
        }

        if (i == 2)
        {
            if (PlayerPrefs.GetInt("totalEarning") >= 3500)
            {
                selectedMod = 2;
                unlockDailog.gameObject.SetActive(true);
            }

            else
                lowCash.gameObject.SetActive(true);
        }

        if (i == 3)
        {
            if (PlayerPrefs.GetInt("totalEarning") >= 5000)
            {
                selectedMod = 3;
                unlockDailog.gameObject.SetActive(true);
            }

            else
                lowCash.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reads the balance again when the player confirms and subtracts the price of selectedMod.
    /// Example: 5200 earned and selectedMod 1 leaves 3200 and sets truckMod to 1. It also hides
    /// that entry's child and refreshes the label.
    /// </summary>
    public void buyYes()
    {
        if(selectedMod==1)
        {
            PlayerPrefs.SetInt("totalEarning", PlayerPrefs.GetInt("totalEarning") - 2000);
            PlayerPrefs.SetInt("truckMod", 1);
            unlockDailog.gameObject.SetActive(false);
            mods.GetChild(1).GetChild(0).gameObject.SetActive(false);
            Earning.text = "$" + PlayerPrefs.GetInt("totalEarning").ToString();
        }
        else if(selectedMod==2)
        {
            PlayerPrefs.SetInt("totalEarning", PlayerPrefs.GetInt("totalEarning") - 3500);
            PlayerPrefs.SetInt("pickUpMod", 1);
            unlockDailog.gameObject.SetActive(false);
            mods.GetChild(2).GetChild(0).gameObject.SetActive(false);
            Earning.text = "$" + PlayerPrefs.GetInt("totalEarning").ToString();
        }
        else if(selectedMod==3)
        {
            PlayerPrefs.SetInt("totalEarning", PlayerPrefs.GetInt("totalEarning") - 5000);
            PlayerPrefs.SetInt("tractorMod", 1);
            unlockDailog.gameObject.SetActive(false);
            mods.GetChild(3).GetChild(0).gameObject.SetActive(false);
            Earning.text = "$" + PlayerPrefs.GetInt("totalEarning").ToString();
        }
    }
    public void buyNo()
    {
        unlockDailog.gameObject.SetActive(false);
    }

    public void Ok()
    {
        lowCash.gameObject.SetActive(false);
    }

    public void BackButton ()
	{
        loading.gameObject.SetActive(true);
        StartCoroutine(LoadMain());
	}

    /// <summary>
    /// Returns to the Main scene two seconds after the loading panel is shown.
    /// </summary>
    IEnumerator LoadMain()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Main");
    }

    /// <summary>
    /// Loads LevelSelection after two seconds; that scene reads the "mod" value stored just before.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("LevelSelection");
    }
}
