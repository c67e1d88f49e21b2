// Stand-in for the Unity Ads service (UnityEngine.Advertisements), written for this game: no ads are fetched, a shown ad is only logged.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string gameId;
        private static bool testMode;
        private static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            UnityEngine.Debug.Log("Ad shown (game id " + gameId + ")");
        }

        // Tests start each from a fresh world.
        public static void Reset()
        {
            gameId = null;
            testMode = false;
            initialized = false;
        }
    }
}
