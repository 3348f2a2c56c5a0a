using UnityEngine;
using admob;

public class BuyItems : MonoBehaviour {

    public int IAPType;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        Debug.Log("Alex - OnMouseDown");

        buy();
    }

    /// <summary>
    /// Shows an AdMob interstitial only when one is ready, then requests the next.
    /// </summary>
    void buy()
    {
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
        }
    }

}
