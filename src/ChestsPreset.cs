using UnityEngine;

/// <summary>
/// A set of chests placed together on the road.
/// </summary>
public class ChestsPreset : MonoBehaviour
{
    public GameObject[] chests;

    public void Init()
    {
        SetChestsActive(true);
    }

    public void Disable()
    {
        SetChestsActive(false);
    }

    void SetChestsActive(bool active)
    {
        foreach (GameObject chest in chests)
        {
            chest.SetActive(active);
        }
    }
}
