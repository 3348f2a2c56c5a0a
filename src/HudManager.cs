using UnityEngine;

/// <summary>
/// Holds the in-game HUD; kept across scenes, it shows the HUD in a level and hides it elsewhere.
/// </summary>
public class HudManager : SingletonBehaviour<HudManager>, IWakeUp
{
    public GameObject hud;

    public void HudSetActive(bool active)
    {
        hud.SetActive(active);
    }

    public void WakeUp()
    {
        HudSetActive(true);
    }

    public void Sleep()
    {
        HudSetActive(false);
    }
}
