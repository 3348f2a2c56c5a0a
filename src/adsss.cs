/*
 * When the component starts, it sets up four ad networks in turn and, for three of them, begins
 * loading an interstitial ad right after that network's setup call.
 */
using UnityEngine;


using UnityEngine.Advertisements;

public class adsss : MonoBehaviour
{
    void Start()
    {
       
/////////Admob////////
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();





////////UnityAds////


        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

////////Hyzap/////

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        Heyzap.HZInterstitialAd.Fetch();



//////AppLovin///////
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        // Runs after SetSdkKey, so the key is already set when the SDK initializes.
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
