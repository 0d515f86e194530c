   /*
    * Counts down a time limit and ends the round when it runs out. Update shows the remaining
    * seconds, rounded, and lowers time by the frame time. Once it reaches zero, Back starts
    * GameOverScene, which stores "lose" and sets flag on the UIcontroller's UITriger after two
    * seconds.
    */
   using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{

    public Text TimeString;
    bool Check;

    public float time = 100f;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame

    void Update()
    {

        if (time > 0)
        {
            // Rounded for display, so 99.6 seconds shows as "100".
            TimeString.text = string.Empty + Mathf.Round(time);
            time -= Time.deltaTime;
        }

        // After time reaches zero this runs on every frame, so a new GameOverScene coroutine
        // starts each frame.
        if (time <= 0)
        {
            Back();
        }
    }
    public void Back()
    {

        StartCoroutine("GameOverScene");
        
    }
    IEnumerator GameOverScene()
    {
        yield return new WaitForSeconds(2);
        PlayerPrefs.SetString("gameover", "lose");
        GameObject.Find("UIcontroller").GetComponent<UITriger>().flag = true;
    }
    public void OnPlyButtonClick()
    {
        Check = true;
    }
}
