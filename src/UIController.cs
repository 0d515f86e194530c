/*
 * Turns on-screen button presses into driving input by writing values to PlayerPrefs, where other
 * code can read them. Each pointer-down handler sets a flag, Update rewrites the matching key
 * every frame while that flag is set, and the pointer-up handler clears the flag and writes 0
 * back. "Race" holds throttle (1 forward, -1 back), "steer" holds direction (-1 left, 1 right),
 * and "Break" and "Boost" hold 1 while pressed.
 */
#pragma warning disable 618
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3D;
using SimpleJSON;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class UIController : MonoBehaviour {

    /// <summary>
    /// One flag per button, true only between that button's pointer-down and pointer-up handlers.
    /// </summary>
    bool pointerUp;
    bool pointerDown;
    bool pointerLeft;
    bool pointerRight;
    bool pointerBreak;
    bool pointerBoost;
    public Button handBreak;

    private AudioSource aud;
    public AudioClip strr;
    void Awake()
    {

    }

    // Use this for initialization
    void Start () {

        // Zeroes throttle, steering and boost so values stored earlier do not move the car at
        // start; "Break" is not reset here.
        PlayerPrefs.SetFloat("Race", 0);
        PlayerPrefs.SetFloat("steer", 0);
        PlayerPrefs.SetFloat("Boost", 0);
        gameObject.AddComponent<AudioSource>();
        aud = GetComponent<AudioSource>();
        strr = Resources.Load("str") as AudioClip;

    }
    
    // Update is called once per frame
    void Update () {
        // When opposite buttons are held together, the later call wins: Down runs after Up, so
        // "Race" ends at -1, and Right runs after Left, so "steer" ends at 1.
        if (pointerUp == true)
        {
            Up();
        }
        if (pointerDown == true)
        {
            Down();
        }
        if (pointerLeft == true)
        {
            Left();
        }
        if (pointerRight == true)
        {
            Right();
        }
        if (pointerBreak == true)
        {
            Break();
        }
        if (pointerBoost == true)
        {
            Boost();
        }
    }

    public void Up()
    {
        PlayerPrefs.SetFloat("Race", 1);
    }


    public void Down()
    {
        PlayerPrefs.SetFloat("Race", -1);
    }

    public void Left()
    {

        PlayerPrefs.SetFloat("steer", -1);
    }


    public void Right()
    {

        PlayerPrefs.SetFloat("steer", 1);

    }


    public void Break()
    {
        PlayerPrefs.SetFloat("Break", 1);
    }


    public void Boost()
    {
        
        PlayerPrefs.SetFloat("Boost", 1);
    }

    public void OnPointerDown_Up()
    {
        pointerUp = true;
    }

    /// <summary>
    /// Writing 0 on release is what stops the input; without it the last held value would stay
    /// stored.
    /// </summary>
    public void OnPointerUp_Up()
    {
        PlayerPrefs.SetFloat("Race", 0);
        pointerUp = false; 
    }

    public void OnPointerDown_Down()
    {
        pointerDown = true;
    }

    public void OnPointerUp_Down()
    {
        PlayerPrefs.SetFloat("Race", 0);
        pointerDown = false;
    }

    public void OnPointerDown_Left()
    {
        pointerLeft = true;
    }

    public void OnPointerUp_Left()
    {
        PlayerPrefs.SetFloat("steer", 0);

        pointerLeft = false;
    }

    public void OnPointerDown_Right()
    {
        pointerRight = true;
    }

    public void OnPointerUp_Right()
    {
        PlayerPrefs.SetFloat("steer", 0);

        pointerRight = false;
    }


    public void OnPointerDown_Break()
    {
        print("iam dowm");
        pointerBreak = true;
    }

    public void OnPointerUp_Break()
    {
        PlayerPrefs.SetFloat("Break", 0);
        print("iam up");
        pointerBreak = false;
    }

    public void OnPointerDown_Boost()
    {
        pointerBoost = true;
    }

    public void OnPointerUp_Boost()
    {
        PlayerPrefs.SetFloat("Boost", 0);
        pointerBoost = false;
    }

    /// <summary>
    /// Sets an int flag that nothing in this class sets back to 0.
    /// </summary>
    public void Camera()
    {
        PlayerPrefs.SetInt("camera", 1);
    }

    public void brk()
    {
        PlayerPrefs.SetInt("Break", 1);
    }

}
