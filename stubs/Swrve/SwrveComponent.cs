// Replacement for the Swrve SDK's component: holds the SDK and where its events go.
using UnityEngine;

public class SwrveComponent : MonoBehaviour
{
    public static SwrveComponent Instance;
    public Swrve.SwrveSDK SDK;

    /// <summary>Events address on this machine (http://localhost:PORT/...); when empty, events go to eventsFile.</summary>
    public string eventsUrl = "";
    /// <summary>File that sent events are appended to, one JSON array a line.</summary>
    public string eventsFile = "swrve_events.json";
    /// <summary>File FlushToDisk writes the queue to.</summary>
    public string cacheFile = "swrve_cache.json";
    /// <summary>Seconds of real time between sends of the queue, once started.</summary>
    public float sendInterval = 60;
    float sinceSent;

    /// <summary>A live Instance stays; a later copy keeps its own SDK but does not take over.</summary>
    void Awake()
    {
        if (Instance == null) Instance = this;
        SDK = new Swrve.SwrveSDK(this);
    }

    void Start()
    {
        SDK.Initialised = true;
    }

    void Update()
    {
        sinceSent += Time.unscaledDeltaTime;
        if (sinceSent < sendInterval) return;
        sinceSent = 0;
        SDK.SendQueuedEvents();
    }
}
