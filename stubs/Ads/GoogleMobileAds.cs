// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): ad services are not rebuilt; a load
// or a show writes a line where the ad would appear.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { TopLeft }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => Console.WriteLine("AdMob: banner loaded");
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("AdMob: interstitial loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
                Console.WriteLine("AdMob: interstitial shown");
            loaded = false;
        }
    }
}
