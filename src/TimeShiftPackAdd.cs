using UnityEngine;

/// <summary>
/// The time-shift pack: one more pack kept in PlayerPrefs.
/// </summary>
public class TimeShiftPackAdd : MonoBehaviour {
    public static TimeShiftPackAdd instance;

    void Awake()
    {
        instance = this;
    }

    public void addTimeShiftPack()
    {
        PlayerPrefs.SetInt("TimeShiftPacks", PlayerPrefs.GetInt("TimeShiftPacks", 0) + 1);
        GameSettings.Save();
    }
}
