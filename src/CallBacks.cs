using UnityEngine;

/// <summary>
/// Remembers which reward the video being watched pays.
/// </summary>
public class CallBacks : MonoBehaviour
{
    public enum AdmobRewardType { HEALTH, FUEL_UP, CASH, NITRO, SHIELD }

    public static CallBacks instance;
    public AdmobRewardType admobRewardType;

    void Awake()
    {
        instance = this;
    }
}
