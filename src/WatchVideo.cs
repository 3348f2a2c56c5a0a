/*
 * Handles a touch on a rewarded-video menu button. It stamps the shared time, reports a video
 * event and passes any previous window to the GUI manager. It then stores the reward kind matching
 * the button's type on the callback object. Only the cash branch shows an ad itself.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideo : MenuButton
{
    /// <summary>
    /// Static, so every instance shares one value; Start and each touch overwrite it with the
    /// current local time.
    /// </summary>
    public static DateTime dataTime;
    public GameObject PreviousWindow;
    public WatchVideoButton type;

    private void Start()
    {
        dataTime = DateTime.Now;
    }

    public override void OnTouch()
    {
        dataTime = DateTime.Now;
        SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideo();
        if (PreviousWindow != null)
        {
            SingletonBehaviour<GuiManager>.instance.previousWindow = PreviousWindow;
        }
        // These are independent ifs, but a type matches at most one, so at most one reward type is
        // set.
        if (type == WatchVideoButton.HEALTH)
        {
            Debug.Log("Robin - Reward Ad");
            Debug.Log("Health Pack");
            CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.HEALTH;
        }
        if (type == WatchVideoButton.FUEL_UP)
        {
            Debug.Log("Robin - Reward Ad");
            Debug.Log("Fuel Pack");
            CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.FUEL_UP;
        }
        if (type == WatchVideoButton.CASH)
        {
            SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("Cash");
            Debug.Log("Robin - Reward Ad");
            Debug.Log("Cash Pack");
            // When no ad is ready, none is shown, yet the cash reward type below is still set.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.CASH;
        }
        if (type == WatchVideoButton.NITRO)
        {
            Debug.Log("Robin - Reward Ad");
            Debug.Log("Nitro Pack");
            CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.NITRO;
        }
        if (type == WatchVideoButton.SHIELD)
        {
            Debug.Log("Robin - Reward Ad");
            Debug.Log("Shield Item");
            CallBacks.instance.admobRewardType = CallBacks.AdmobRewardType.SHIELD;
        }
        Debug.Log("WACZ");
    }
}
