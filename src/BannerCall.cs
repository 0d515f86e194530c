using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class BannerCall : MonoBehaviour {

	// Use this for initialization
	void Start () {

        
        // Created once per scene start; the view is held only in this local.
        BannerView bannerView = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.Banner, AdPosition.TopLeft);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }
	
	// Update is called once per frame
	void Update () {

	}

}
