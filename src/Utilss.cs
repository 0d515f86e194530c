/*
 * Scales coordinates laid out for an 800 by 480 reference screen to the current screen, so
 * getX(400) on a 1600-pixel-wide screen gives 800.
 */
using UnityEngine;
using UnityEngine.UI;

public class Utilss {

    public static float getX(float valX)
    {

        float wantedPercentage = valX / 800 * 100;
        return wantedPercentage / 100 * Screen.width;
    }


    public static float getY(float valY)
    {

        float wantedPercentage = valY / 480 * 100;
        return wantedPercentage / 100 * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
