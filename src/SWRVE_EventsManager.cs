/*
 * Each public method fixes an event name, with a "ui." prefix for UI events, and builds a new
 * string dictionary where the event carries data. It then hands both to Send, which forwards them
 * to the SDK held by SwrveComponent.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the game's analytics events as named events through the SDK. Nothing is sent while
/// SWRVE_ON is false.
/// </summary>
public class SWRVE_EventsManager : SingletonBehaviour<SWRVE_EventsManager>
{
    /// <summary>
    /// The lower-case member name ends a UI event's name, e.g. CLICK gives "shop.gold.click".
    /// </summary>
    public enum UiInterfaceSufix
    {
        CLICK,
        SHOW,
        HIDE
    }

    /// <summary>
    /// The flag is read on every call, so a change of DebugManager.SWRVE_ON applies from the next
    /// event on; while it is on, SwrveComponent.Instance must already be set.
    /// </summary>
    void Send(string name, Dictionary<string, string> payload)
    {
        if (DebugManager.SWRVE_ON)
        {
            SwrveComponent.Instance.SDK.NamedEvent(name, payload);
        }
    }

    public void UiEvent(string name)
    {
        Send("ui." + name, null);
    }

    /// <summary>
    /// The payload comes before the name here, the reverse of Send's order.
    /// </summary>
    public void UiEventWithPayload(Dictionary<string, string> payload, string name)
    {
        Send("ui." + name, payload);
    }

    public void LevelBegins()
    {
        Send("level.begins", new Dictionary<string, string> { { "level", LevelsManager.currentLevel.name } });
    }

    public void LevelEnds(bool finished)
    {
        // bool.ToString gives "True" or "False", so a finished run sends finished = "True".
        Send("level.ends", new Dictionary<string, string> { { "level", LevelsManager.currentLevel.name }, { "finished", finished.ToString() } });
    }

    public void ActionAfterRoadBlock(string action)
    {
        Send("level.action_after_road_block", new Dictionary<string, string> { { "action", action } });
    }

    public void ItemViewedInStore(string item)
    {
        Send("store.item_viewed", new Dictionary<string, string> { { "item", item } });
    }

    public void StartPurchase(string item)
    {
        Send("store.start_purchase", new Dictionary<string, string> { { "item", item } });
    }

    public void WatchVideo()
    {
        Send("video.watch", null);
    }

    public void WatchVideoSpecifed(string reward)
    {
        Send("video.watch_specified", new Dictionary<string, string> { { "reward", reward } });
    }
}
