   /*
    * Reacts to the vehicle leaving trigger colliders and to a delayed loss. When a collider tagged
    * "barrelbox" leaves this object's trigger, it broadcasts Decrease_Health with 1 to this object
    * and its children and vibrates the device. The wait coroutine plays the Go clip after four
    * seconds, stores "lose" under gameover and sets flag on the UITriger of the UIcontroller
    * object.
    */
   using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using EasyRoads3Dv3;

public class ObjectCounterTruck : MonoBehaviour
{
	private Text lifeText;
    AudioSource aud;
    public AudioClip strr;
   public  AudioClip Go;
    public AudioClip Okbye;
    public AudioClip thanks;
    bool freez;
    public GameObject fruitdroped;
    GameObject UiFinder;
    public static GameObject buttonF;
    GameObject playerp;

    public AnimationClip Audianima;
    int lifes = 5;
    GameObject Health;
    float h;
    int LevelEarning;
    Text LevelEarningText;
    GameObject cashanim;
    public static GameObject currentCustomer = null;
    void Start()
    {

        

    }




	void OnTriggerExit (Collider col){
        if (col.gameObject.tag == "barrelbox")
        {
                   // BroadcastMessage calls Decrease_Health on every script of this object and of
                   // its children that defines it.
                   BroadcastMessage("Decrease_Health", 1f);
                   Handheld.Vibrate();
          }


    }


   IEnumerator wait()
    {
        yield return new WaitForSeconds(4);
        aud.PlayOneShot(Go);
        PlayerPrefs.SetString("gameover", "lose");
        GameObject.Find("UIcontroller").GetComponent<UITriger>().flag=true;
    }
}
