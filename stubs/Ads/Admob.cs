// Stand-in for the AdMob plugin: keeps the interstitial's loaded state and counts what was shown.
namespace admob
{
    public class Admob
    {
        static Admob instance;
        string interstitialId;
        bool interstitialLoaded;

        /// <summary>How many interstitials were shown.</summary>
        public int interstitialsShown { get; private set; }

        public static Admob Instance()
        {
            if (instance == null)
                instance = new Admob();
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.interstitialId = interstitialId;
        }

        /// <summary>Loads only once initAdmob has given the interstitial ID.</summary>
        public void loadInterstitial()
        {
            if (interstitialId != null)
                interstitialLoaded = true;
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        /// <summary>A shown interstitial is used up: the next one must be loaded.</summary>
        public void showInterstitial()
        {
            if (!interstitialLoaded) return;
            interstitialLoaded = false;
            interstitialsShown++;
        }
    }
}
