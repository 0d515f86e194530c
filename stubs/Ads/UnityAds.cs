// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ad services are not rebuilt, and no
// ad can be fetched here, so none is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) { }

        public static bool IsReady() => false;

        public static void Show() => Console.WriteLine("Unity Ads: ad shown");
    }
}
