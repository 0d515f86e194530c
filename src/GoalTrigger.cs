/*
 * Runs the win sequence when an object tagged truck1 enters this trigger. Two seconds after entry,
 * the truck is snapped to a fixed local pose and held still, and the stones and a map marker
 * appear. Four seconds after entry, a coroutine waits five more seconds, releases the hold and
 * hides the parking object. Update then starts a three-second delay that records a win and raises
 * the UI controller's flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GoalTrigger : MonoBehaviour
{
    public Transform stoneintruck;
    bool stop;
    bool playonce = true;
    bool freezeOnce = true;
    public Transform Stones;
    bool gameOver;
    bool freez;
    public GameObject parking;
    Collider temp;
    GameObject Player;
    GameObject mapPointer;
    void Start()
    {
         
        // Player and mapPointer are looked up only once, so both must already exist in the scene
        // when Start runs.
        Player = GameObject.FindGameObjectWithTag("truck1");
        mapPointer = GameObject.Find("MapPointerPlayer");
    }

    void Update()
    {
   
      if(gameOver==true)
      {
          StartCoroutine(wait());
          // Cleared at once so that the win coroutine starts only once per set gameOver.
          gameOver = false;
      }
      if(freez==true)
      {
          // Zeroed every frame while freez is set, which keeps the truck at the pose FreezMov
          // placed it in.
          Player.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
      }
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="truck1")
        {
             print("enter");
             // Entering again re-schedules both calls, but the playonce and freezeOnce flags let
             // each body run only once.
             Invoke("Anime",4f);
            Invoke("FreezMov", 2f);
            
        }
    }
    private void OnTriggerStay(Collider other)
    {
            if(other.tag=="truck1")
        {
            stop = true;
        }
            
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.tag=="truck1")
        {
            Player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }

    void FreezMov()
    {
       if(freezeOnce==true)
        {
            freezeOnce = false;
          freez = true;
        Player.transform.localPosition = new Vector3(3.79f, -1.07f, 30.83f);
        Player.transform.localRotation=Quaternion.Euler(359.8295f, 357.263f, 0.4419103f);
        Stones.transform.gameObject.SetActive(true);
       mapPointer.gameObject.transform.GetChild(1).transform.gameObject.SetActive(true);
      
        }
   
               
    }
    void Anime()
    {

        if( playonce == true)
        {
            playonce = false;
            StartCoroutine(UndoFreeze());
        }
        
    }
    IEnumerator UndoFreeze()
    {
        yield return new WaitForSeconds(5f);
        freez = false;
        parking.gameObject.SetActive(false);
        Player.transform.GetChild(13).gameObject.SetActive(true);
        Player.transform.GetChild(0).gameObject.SetActive(true);
        // Hands off to Update, which starts wait on its next frame.
        gameOver = true;
    }

IEnumerator wait()
      {
            yield return new WaitForSeconds(3f);
            PlayerPrefs.SetString("gameover", "win");
            GameObject.Find("UIcontroller").GetComponent<UITriger>().flag = true;

        }
}
