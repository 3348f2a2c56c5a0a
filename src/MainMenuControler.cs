using UnityEngine;

/// <summary>
/// The main menu: its windows, the menu camera history and the rewards waiting for the menu.
/// </summary>
public class MainMenuControler : MonoBehaviour
{
    public static MainMenuControler instance;
    public static bool promotion;
    /// <summary>
    /// Rewards from a push notification, paid when the main menu starts.
    /// </summary>
    public static int pendingHealthReward;
    public static int pendingCashReward;

    public GameObject needMoreCash;
    public GameObject specialOfferNotify;

    private int previousMenuCamera;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GameSettings.health += pendingHealthReward;
        GameSettings.Cash += pendingCashReward;
        pendingHealthReward = 0;
        pendingCashReward = 0;
        GameSettings.Save();
    }

    public void NeedMoreCash(string item)
    {
        needMoreCash.SetActive(true);
    }

    public void checkAchievements()
    {
        foreach (Parametrs car in CarPrefabsContainer.instance)
        {
            if (!car.possesion)
                return;
        }
        Achievements.checkAndSet(0);
    }

    /// <summary>
    /// Shows menu camera id; a back move does not overwrite the camera Back returns to.
    /// </summary>
    public void ChangeMenuCamera(int id, bool back)
    {
        MainMenuCameraManager manager = SingletonBehaviour<MainMenuCameraManager>.instance;
        if (!back)
            previousMenuCamera = manager.current_MenuCamera_id;
        manager.current_MenuCamera_id = id;
        _Menu_LeveL_EventDispatcher.Show(0);
    }

    public void Back()
    {
        ChangeMenuCamera(previousMenuCamera, true);
    }
}
