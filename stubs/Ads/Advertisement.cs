// Stand-in for Unity Ads: ready once initialised, counts the ads shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        /// <summary>How many ads were shown.</summary>
        public static int shownCount { get; private set; }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }

        public static bool IsReady()
        {
            return gameId != null;
        }

        public static void Show()
        {
            if (IsReady())
                shownCount++;
        }
    }
}
