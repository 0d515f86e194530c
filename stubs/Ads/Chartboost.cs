// Stand-in for the Chartboost SDK (ChartboostSDK): ad services are not rebuilt; a cached
// interstitial is shown once, as a line on standard output.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            Console.WriteLine("Chartboost: interstitial cached");
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                Console.WriteLine("Chartboost: interstitial shown");
        }
    }
}
