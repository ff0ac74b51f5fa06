// Stand-in for UnityEngine.Advertisements (Unity Ads): initialises at once, has one ad ready until it is shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;
        public static bool isInitialized { get; private set; }
        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = ready = true;
            Console.WriteLine("[ads] initialized " + gameId + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady() => ready;

        public static void Show()
        {
            ready = false;
            Console.WriteLine("[ads] shown");
        }
    }
}
