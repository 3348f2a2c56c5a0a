/*
 * A singleton that keeps the in-game windows mutually exclusive. Awake gathers the window objects
 * into AllWindows, and HideAll_AndShow activates at most one of them while toggling the HUD, the
 * tutorial and the OnHideHudObject backdrop. Each switch records previousWindow, which
 * SetupBackButton passes to back buttons and Back uses to return. FastPause and FastUnPause set
 * Time.timeScale and the camera's pause flag, and gameplay events such as running out of gas,
 * nitro or shield, or reaching the end of the game, pause play and open their window. Update
 * jitters the HUD sideways by the sum of three shake amounts.
 */
using UnityEngine;
using System.Collections.Generic;
using Stuff;

public class GuiManager : SingletonBehaviour<GuiManager>
{
	public enum MenuBehavior
	{
        BACK,
        OTHER_MENU
	}

    public enum HudBehavior
    {
        SHOW_HUD,
        HIDE_HUD
    }
    //so i could get back
    [HideInInspector]
	public GameObject previousWindow;

    public GameObject OnHideHudObject;
    public GameObject pauseMenu;
    public GameObject saveMe;

    public GameObject rateMe;
    public GameObject hud;
	public GameObject earnVideoFailure;
    public GameObject moreGold;

    public GameObject moreHealth;
    public GameObject nitro;
    public GameObject shield;

    public GameObject needMoreGold;
    public GameObject firstTimeGas;
    public GameObject healtPackUp;
    public GameObject onHealthEarnedWindow;
    public GameObject FirstTimeGameOver;

    public TextMesh M_OutOfHP_D__tittle_text_mesh;
    public TextMesh M_CarIsSmashed_D__tittle_text_mesh;

	public FillTankMenu GasFill;
	public Tutorial tutorial;

    public TimeCount licznikRepairMe;

    private List<GameObject> AllWindows = new List<GameObject>();

    public bool back_action;
    public GameObject currentPanel;

    void Awake()
	{
		// Only non-null collected objects tagged "window" join AllWindows, so untagged fields are
		// never hidden or shown by HideAll_AndShow.
		List<GameObject> all_menu_things = Stuff.ReflectionUtilities.CollectAllFields<GameObject, GuiManager> (this);
		foreach (GameObject submenu in all_menu_things)
		{
			if (submenu != null && submenu.tag == "window")
			{
				AllWindows.Add (submenu);
			}
		}
        // GasFill is a FillTankMenu rather than a GameObject field, so its object is added
        // separately.
        AllWindows.Add(GasFill.gameObject);
	}

	void Start()
	{
		// OnEnable reruns this, so re-enabling the manager also resets it to the plain gameplay
		// view with no window and the HUD shown.
		HideAll_AndShow (null, HudBehavior.SHOW_HUD);
		tutorial.gameObject.SetActive (true);
		tutorial.InitTutorial ();
	}

    void OnEnable()
    {
        Start();
    }

	public void Back(GameObject backMenu)
	{
		// A null target means there is nothing to go back to, so gameplay resumes.
		if(backMenu == null)
		{
			SingletonBehaviour<GuiManager>.instance.ContinueGameplay ();
		}
		else
		{
			HideAll_AndShow (backMenu, HudBehavior.HIDE_HUD, null, MenuBehavior.BACK);
            // back_action is true only while a Back-driven switch is running, so SetupBackButton
            // skips reassigning previousWindow during that span.
            back_action = false;
        }
        
    }

    public void SetupBackButton(BackButton button)
    {
        if (!back_action)
        {
            button.backMenu = SingletonBehaviour<GuiManager>.instance.previousWindow;
        }
    }

    public void PauseMenu()
	{
		OpenWindow(pauseMenu);
	}

	public void FilureWindow()
	{
		// currentPanel is passed as the previous window, so going back from the failure window
		// returns to the panel that was open when it appeared.
		OpenWindow (earnVideoFailure, currentPanel);
	}

    public void OpenWindow(GameObject exclude, GameObject _previousWindow = null)
    {
        HideAll_AndShow(exclude, HudBehavior.HIDE_HUD, _previousWindow, MenuBehavior.OTHER_MENU);
    }

    void HideAll_AndShow(GameObject exclude, HudBehavior hudBehavior, GameObject _previousWindow = null, MenuBehavior button_type = MenuBehavior.OTHER_MENU)
    {
		currentPanel = exclude;
        back_action = button_type == MenuBehavior.BACK;
        if (hudBehavior == GuiManager.HudBehavior.HIDE_HUD)
        {
            tutorial.ShowHide(false);
        }
        SingletonBehaviour<HudManager>.instance.HudSetActive (hudBehavior == GuiManager.HudBehavior.SHOW_HUD);
        // For example, OpenWindow(earnVideoFailure, saveMe) stores saveMe, while
        // OpenWindow(pauseMenu) stores pauseMenu itself, and ContinueGameplay stores null.
        if (_previousWindow != null)
        {
            previousWindow = _previousWindow;
        }
        else
        {
            previousWindow = exclude;
        }
        
        foreach (GameObject subWindow in AllWindows)
		{
			// A null exclude hides every window.
			if (exclude && subWindow == exclude)
			{
				exclude.SetActive (true);
			}
			else
			{
				subWindow.SetActive (false);
			}
		}
        OnHideHudObject.SetActive(hudBehavior == GuiManager.HudBehavior.HIDE_HUD);
    }
		
	public void EndGameMenu()
	{
        MobManager.instance.RemoveAllMobs();

        // Health above zero at game end selects the car-smashed countdown; otherwise the out-of-HP
        // countdown is used. Both titles are set either way.
        if (GameSettings.health > 0)
        {
            licznikRepairMe.timeToEnd = ResourcesManager.M_CarIsSmashed_D__time_counter;
        }
        else
        {
            licznikRepairMe.timeToEnd = ResourcesManager.M_OutOfHP_D__time_counter;
        }
        
        licznikRepairMe.run = true;
        M_OutOfHP_D__tittle_text_mesh.text = ResourcesManager.M_OutOfHP_D__tittle;
        M_CarIsSmashed_D__tittle_text_mesh.text = ResourcesManager.M_CarIsSmashed_D__tittle;

        OpenWindow(saveMe);
    }

    public void EndGameMenuAtCareer()
    {
        EndGameMenu();
        Debug.LogError("End Game Menu At Career");
    }

    public void SuccessfulLevelMenuAtCareer()
    {
        OpenWindow(FirstTimeGameOver);
        Debug.LogError("Successful Level Menu At Career");
    }

    public void ContinueGameplay()
	{
		FastUnPause();
        HideAll_AndShow(null, HudBehavior.SHOW_HUD);
	}

	/// <summary>
	/// A time scale of 0 freezes deltaTime-driven motion, which includes the damageShake decay in
	/// Update.
	/// </summary>
	public static void FastPause()
	{
		Time.timeScale = 0f;
		GameplayCameraManager.instance.pause = true;
	}

	public static void FastUnPause()
	{
		Time.timeScale = 1f;
		GameplayCameraManager.instance.pause = false;
	}

	public void GasOutFirstTime()
	{
		FastPause ();
		GasFill.timeCount.run = false;
		GasFill.timeCount.finished = false;
		// The countdown is set to 20 * 60 = 1200 but left stopped, unlike GasOut, which starts it.
		GasFill.timeCount.timeToEnd = 20 * 60;
		OpenWindow(firstTimeGas);
		GameSettings.SetOneFreeGas ();
		PlayerPrefs.SetInt ("firstTimeGass", 0);
	}

	public void GasOut(int time_to_get_one_free)
	{
		FastPause ();
		GasFill.timeCount.run = true;
		GasFill.timeCount.finished = false;
		GasFill.timeCount.timeToEnd = time_to_get_one_free;
		OpenWindow(GasFill.gameObject);
	}

	public void ShowRateMe()
	{
		// Outside debug mode, the prompt needs at least 3 sessions and a totalGames value that is
		// a multiple of 10 from 10 upward. For example, 3 sessions and 20 games shows it, while 21
		// games does not.
		if ((SingletonBehaviour<DebugManager>.instance.debug_mode)
			|| (GameSettings.Number_of_sessions > 2
            && GameSettings.totalGames > 9
			&& GameSettings.totalGames % 10 == 0)
		 )
		{
			// systemMemorySize is in megabytes. Devices at or below 980 skip the prompt and, like
			// the non-prompt branch, go to the main menu.
			if (SystemInfo.systemMemorySize > 980)
			{
				FastPause ();
				OpenWindow(rateMe);
				SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent("RateSystem");
			}
			else {

				Application.LoadLevel (LevelsManager.MainMenuName);
			}
		}
		else {

			Application.LoadLevel (LevelsManager.MainMenuName);
		}

	}

	
	public void NitroOut()
	{
		FastPause ();
		OpenWindow(nitro);
	}

    /// <summary>
    /// Restoring time here keeps a disabled manager from leaving the game frozen.
    /// </summary>
    public void OnDisable()
    {
        FastUnPause();
    }
	
	public void ShieldOut()
	{
		FastPause ();
		OpenWindow(shield);
	}

    public float planeShake;
    public float damageShake;
    public float speedShake;
	void Update()
	{
        // With t = deltaTime * 2, at 60 fps damageShake loses about 3.3% per frame and fades
        // roughly exponentially.
        damageShake = Mathf.Lerp(damageShake, 0, Time.deltaTime * 2);
        // The x offset is a random value between -0.5 and 0.5 times the summed shakes, so a sum of
        // 0.4 gives an offset between -0.2 and 0.2. The y and z positions are reset to 0 every
        // frame.
        hud.transform.localPosition = Vector3.right * (Random.value - 0.5f) * (planeShake + damageShake + speedShake);
    }
}
