// Stand-in for Heyzap's interstitial: fetched once the SDK was started.
namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool fetched { get; private set; }

        public static void Fetch()
        {
            fetched = HeyzapAds.publisherId != null;
        }
    }
}
