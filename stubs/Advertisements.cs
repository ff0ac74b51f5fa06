// Stand-in for UnityEngine.Advertisements (Unity Ads): initialises at once, then always has an ad ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("[ads] initialized " + gameId + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady() => isInitialized;

        public static void Show() => Console.WriteLine("[ads] shown");
    }
}
