using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the mobs of the road; kept across scenes, its children run only in a level.
/// </summary>
public class MobManager : MonoBehaviour, IWakeUp
{
    public static MobManager instance;
    public List<GameObject> mobs = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    public void RemoveAllMobs()
    {
        foreach (GameObject mob in mobs)
        {
            Destroy(mob);
        }
        mobs.Clear();
    }

    public void WakeUp()
    {
        SetChildrenActive(true);
    }

    /// <summary>
    /// No mob is left over for the menu or the next level.
    /// </summary>
    public void Sleep()
    {
        RemoveAllMobs();
        SetChildrenActive(false);
    }

    void SetChildrenActive(bool active)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(active);
        }
    }
}
