/*
 * Caches a Chartboost interstitial at the default location when the component starts, then asks
 * Chartboost to show it on every frame while adbool is true.
 */
using UnityEngine;
using ChartboostSDK;

public class BoostCall : MonoBehaviour
{

    public bool adbool = true;

    void Start()
    {
        adbool = true;
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void Update()
    { 
        // adbool is public, so other code or the Inspector can clear it to stop the per-frame show
        // calls.
        if(adbool == true)
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }

}
