/*
 * Drives the in-level windows and the objects around them: GuiManager opening and closing its
 * windows, GameplayFlowButton actions, save-me and gas timers, reward videos, HUD labels, keepers
 * that live through scene loads, touch and swipe input, and chest placement. Gui builds a
 * GuiManager whose window fields are filled by reflection from Windows. Open lists which of those
 * windows, plus the gas-fill menu, are active. Most tests compare that list and then
 * Time.timeScale or static flags after a touch or a direct GuiManager call. In-level tests reset
 * into the "level" scene first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Flow = GameplayFlowButton.GameplayFlowButtonType;

public class WindowsTests
{
    /// <summary>
    /// Counts each input callback so the touch test can tell begin, hold and end apart.
    /// </summary>
    class Probe : MenuButton
    {
        public int touches, holds, ends;
        public override void OnTouch() { touches++; }
        public override void OnHold() { holds++; }
        public override void OnTouchEnd() { ends++; }
    }

    /// <summary>
    /// Each name must be a public GuiManager field, since Gui and Open look it up with GetField. A
    /// name with no such field gets null back and the lookup throws.
    /// </summary>
    static readonly string[] Windows = { "pauseMenu", "saveMe", "rateMe", "earnVideoFailure", "nitro", "shield", "firstTimeGas" };

    /// <summary>A level's window manager, with the managers it calls, after its first frame.</summary>
    static GuiManager Gui()
    {
        TestScene.Add<SwrveComponent>();
        TestScene.Add<GameplayCameraManager>();
        TestScene.Add<MobManager>();
        GameObject go = TestScene.Inactive("GuiManager");
        GuiManager gui = go.AddComponent<GuiManager>();
        foreach (string name in Windows)
            typeof(GuiManager).GetField(name).SetValue(gui, new GameObject(name) { tag = "window" });
        // HudManager and GuiManager share one hud object, so hiding it through either one shows on
        // gui.hud.
        TestScene.Add<HudManager>().hud = gui.hud = new GameObject("hud");
        gui.OnHideHudObject = new GameObject("onHideHud");
        gui.M_OutOfHP_D__tittle_text_mesh = TestScene.Text();
        gui.M_CarIsSmashed_D__tittle_text_mesh = TestScene.Text();
        gui.GasFill = TestScene.Add<FillTankMenu>();
        gui.GasFill.timeCount = gui.GasFill.gameObject.AddComponent<TimeCount>();
        gui.tutorial = TestScene.Add<Tutorial>();
        gui.licznikRepairMe = TestScene.Add<TimeCount>();
        // Activated only after every field is set; one frame then runs its start.
        go.SetActive(true);
        EngineDriver.RunFrame();
        return gui;
    }

    /// <summary>
    /// Keeps the order of Windows and ends with GasFill, dropping inactive ones. Comparing with a
    /// one-element array also proves no other window is open.
    /// </summary>
    static GameObject[] Open(GuiManager gui) =>
        Windows.Select(w => (GameObject)typeof(GuiManager).GetField(w).GetValue(gui))
            .Append(gui.GasFill.gameObject).Where(w => w.activeSelf).ToArray();

    /// <summary>
    /// Adds its own input manager and places the button at (0, 0), where TestScene.Touch(0, 0) hits
    /// it. The TextMesh is there for the exit button's "Loading" label.
    /// </summary>
    static GameplayFlowButton Button(Flow type)
    {
        TestScene.InputManager();
        GameplayFlowButton button = TestScene.Button<GameplayFlowButton>(0, 0);
        button.type = type;
        button.AdditionalSwrveEvents = new AdditionalSwrveEvent[0];
        button.gameObject.AddComponent<TextMesh>();
        button.gameObject.SetActive(true);
        return button;
    }

    static GameObject Child(GameObject parent)
    {
        GameObject go = new GameObject("child");
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Sends one touch of the given phase at (0, y) with a chosen finger id, used to build hold,
    /// end and swipe sequences.
    /// </summary>
    static void Frame(TouchPhase phase, float y, int finger = 0)
    {
        EngineDriver.SetTouches(new Touch { fingerId = finger, position = new Vector2(0, y), phase = phase });
        EngineDriver.RunFrame();
    }

    [Fact]
    public void PauseTouch_PausesWithMenu_SecondTouchContinues()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        Button(Flow.Pause);
        // The first touch pauses: only pauseMenu is open, time stops, the camera pauses and the
        // HUD hides. The second touch on the same button undoes it.
        TestScene.Touch(0, 0);
        Assert.Equal(new[] { gui.pauseMenu }, Open(gui));
        Assert.True(Time.timeScale == 0f && GameplayCameraManager.instance.pause && !gui.hud.activeSelf);
        TestScene.Touch(0, 0);
        Assert.Empty(Open(gui));
        Assert.True(Time.timeScale == 1f && gui.hud.activeSelf);
    }

    [Fact]
    public void NitroOut_PausesTime_UntilContinueTouched()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        Button(Flow.ContinueGameplay);
        // Running out of nitro opens its window and stops time; the continue button at (0, 0)
        // closes it and restarts time.
        gui.NitroOut();
        Assert.Equal(new[] { gui.nitro }, Open(gui));
        Assert.Equal(0f, Time.timeScale);
        TestScene.Touch(0, 0);
        Assert.Empty(Open(gui));
        Assert.True(Time.timeScale == 1f && !GameplayCameraManager.instance.pause);
    }

    [Fact]
    public void ExitTouch_SavesRun_RateMeOnTenthGame_ElseMainMenu()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        GameplayFlowButton exit = Button(Flow.Exit);
        GameSettings.Number_of_sessions = 3;
        // With 9 games played, this exit is the tenth, which with 3 sessions opens rateMe.
        GameSettings.totalGames = 9;
        PlayerManager.Score.value = 1500;
        PlayerManager player = SingletonBehaviour<PlayerManager>.instance;
        player.speed = 120;
        player.stars = 2;
        player.cashEarned = 40;
        int cash = GameSettings.Cash;
        TestScene.Touch(0, 0);
        Assert.Equal("Loading", exit.GetComponent<TextMesh>().text);
        Assert.Equal(new[] { gui.rateMe }, Open(gui));
        // The score comes from PlayerManager.Score, the game count goes from 9 to 10, and the
        // run's 40 cash is also added to Cash.
        Assert.Equal(new[] { 1500, 10, 2, 40, 40 }, new[] { GameSettings.score, GameSettings.totalGames, GameSettings.lastStars, GameSettings.CashErnedForNewScore, GameSettings.Cash - cash });
        Assert.Equal(120f, GameSettings.speedRecord);
        // Once the game is marked rated, the next exit loads the main menu and leaves time
        // running.
        PlayerPrefs.SetInt("isRatedGame", 1);
        TestScene.Touch(0, 0);
        Assert.Equal(LevelsManager.MainMenuName, Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartTouch_UnpausesReloadsTheLevelCountsAReplay_ShowsReadyAd()
    {
        TestScene.Reset("level");
        Gui();
        TestScene.Add<LevelsManager>();
        // last_level is set so the restart has a level to reload.
        LevelsManager.last_level = LevelsManager.currentLevel;
        int replays = Level.Replay_attempts;
        // Pausing first lets the timeScale check show that restarting unpauses.
        GuiManager.FastPause();
        GameplayFlowButton restart = Button(Flow.Restart);
        Admob.Instance().initAdmob("banner", "interstitial");
        Admob.Instance().loadInterstitial();
        int shown = Admob.Instance().interstitialsShown;
        TestScene.Touch(0, 0);
        // restart == null uses Unity's equality for destroyed objects: the reload removed the
        // button.
        Assert.True(restart == null && Application.loadedLevelName == "level");
        Assert.Equal(replays + 1, Level.Replay_attempts);
        Assert.Equal(1, LevelsManager.currentLevel.levelStatistic.Attempts);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(shown + 1, Admob.Instance().interstitialsShown);
        Assert.True(Admob.Instance().isInterstitialReady());
    }

    [Fact]
    public void EndGame_OpensSaveMe_WithTimerOfHowCarDied()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        GameObject mob = new GameObject("mob");
        // A mob registered with MobManager is destroyed by EndGameMenu.
        MobManager.instance.mobs.Add(mob);
        // Health 0 selects the out-of-HP title and timer; health 1 later selects the car-smashed
        // timer.
        GameSettings.health = 0;
        gui.EndGameMenu();
        Assert.True(mob == null);
        Assert.Equal(new[] { gui.saveMe }, Open(gui));
        Assert.Equal(ResourcesManager.M_OutOfHP_D__tittle, gui.M_OutOfHP_D__tittle_text_mesh.text);
        Assert.Equal(ResourcesManager.M_OutOfHP_D__time_counter, gui.licznikRepairMe.timeToEnd);
        // One one-second frame per counter second runs the timer to finished.
        for (int i = 0; i < ResourcesManager.M_OutOfHP_D__time_counter; i++)
            EngineDriver.RunFrame(1f);
        Assert.True(gui.licznikRepairMe.finished);
        GameSettings.health = 1;
        gui.EndGameMenu();
        Assert.Equal(ResourcesManager.M_CarIsSmashed_D__time_counter, gui.licznikRepairMe.timeToEnd);
    }

    [Fact]
    public void BackInFailureWindow_ReturnsToTheWindowBefore()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        TestScene.InputManager();
        BackButton back = TestScene.Button<BackButton>(0, 0);
        // The back button lives under earnVideoFailure, and touching it reopens saveMe, the window
        // open before.
        back.transform.parent = gui.earnVideoFailure.transform;
        back.gameObject.SetActive(true);
        gui.EndGameMenu();
        gui.FilureWindow();
        Assert.Equal(new[] { gui.earnVideoFailure }, Open(gui));
        TestScene.Touch(0, 0);
        Assert.Equal(new[] { gui.saveMe }, Open(gui));
    }

    [Fact]
    public void GasOut_FirstTimeGivesFreeGas_LaterCountsToTheNext()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        int gas = GameSettings.gas;
        // The first gas-out adds one gas, writes 0 under "firstTimeGass", shows its window and
        // stops time with the fill timer idle. The default of 1 in the read shows the key was
        // written.
        gui.GasOutFirstTime();
        Assert.Equal(new[] { gui.firstTimeGas }, Open(gui));
        Assert.True(Time.timeScale == 0f && !gui.GasFill.timeCount.run);
        Assert.Equal(new[] { gas + 1, 0 }, new[] { GameSettings.gas, PlayerPrefs.GetInt("firstTimeGass", 1) });
        // GasOut(30) opens the fill menu; after one second the timer is running at 29.
        gui.GasOut(30);
        Assert.Equal(new[] { gui.GasFill.gameObject }, Open(gui));
        EngineDriver.RunFrame(1f);
        Assert.True(gui.GasFill.timeCount.run && gui.GasFill.timeCount.timeToEnd == 29f);
    }

    [Fact]
    public void WatchVideoTouch_ChoosesReward_AndShowsCashAd()
    {
        TestScene.Reset("level");
        GuiManager gui = Gui();
        TestScene.Add<CallBacks>();
        TestScene.InputManager();
        WatchVideo video = TestScene.Button<WatchVideo>(0, 0);
        // A CASH video touch sets the reward type, shows one Advertisement and records shield as
        // the window to return to.
        video.type = WatchVideoButton.CASH;
        video.PreviousWindow = gui.shield;
        video.gameObject.SetActive(true);
        // Initialized before the shown count is read, so the touch's show is the only one counted.
        Advertisement.Initialize("game");
        int shown = Advertisement.shownCount;
        TestScene.Touch(0, 0);
        Assert.Equal(CallBacks.AdmobRewardType.CASH, CallBacks.instance.admobRewardType);
        Assert.Equal(shown + 1, Advertisement.shownCount);
        Assert.Same(gui.shield, gui.previousWindow);
    }

    /// <summary>
    /// Built inactive so the label type is set before the listener starts and writes its text.
    /// </summary>
    static TextMesh Label(MenuListener_InLevelTextType type)
    {
        GameObject go = TestScene.Inactive(type.ToString());
        TextMesh text = go.AddComponent<TextMesh>();
        go.AddComponent<MenuListener_InLevelText>().type = type;
        go.SetActive(true);
        return text;
    }

    [Fact]
    public void HudTexts_ShowScoreNitroAndKeys_AndFollowScoreUpdates()
    {
        TestScene.Reset("level");
        PlayerManager.Score.value = 1234;
        SingletonBehaviour<PlayerManager>.instance.Nitro.value = 3;
        // Values are set before the labels are made, since each label writes its text when it
        // starts.
        PlayerPrefs.SetInt("Keys", 2);
        TextMesh score = Label(MenuListener_InLevelTextType.SCORE_SHORT_TEXT);
        Assert.Equal("1234", score.text);
        Assert.Equal("NITRO: 3", Label(MenuListener_InLevelTextType.ON_HIDE_HUD_NITRO).text);
        Assert.Equal("you have: 2x", Label(MenuListener_InLevelTextType.SAVEME_LONG_TEXT).text);
        PlayerManager.Score.value = 2000;
        // The dispatcher's Update call refreshes the score label to the new value.
        _Menu_LeveL_EventDispatcher.Update(6);
        Assert.Equal("2000", score.text);
    }

    static void NewStart<T>()
    {
        // Clears the type's private static objectCreated flag through reflection, so the next
        // instance acts as the first one created.
        typeof(T).GetField("objectCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    [Fact]
    public void KeptThings_SleepInMenuAndLoading_WakeInLevel()
    {
        TestScene.Reset();
        NewStart<KeepLiveLevelThings>();
        GameObject keeper = TestScene.Inactive("KeepLiveLevelThings");
        KeepLiveLevelThings keep = keeper.AddComponent<KeepLiveLevelThings>();
        keep.mainMenuSound = Child(keeper).AddComponent<AudioSource>();
        HudManager hud = Child(keeper).AddComponent<HudManager>();
        hud.hud = Child(hud.gameObject);
        MobManager mobs = Child(keeper).AddComponent<MobManager>();
        GameObject spawner = Child(mobs.gameObject);
        keep.ThingsToManage.Add(hud.gameObject);
        keep.ThingsToManage.Add(mobs.gameObject);
        // In the menu the HUD and spawner sleep while menu music plays; in a level it is the other
        // way round.
        bool[] State() => new[] { hud.hud.activeSelf, spawner.activeSelf, keep.mainMenuSound.gameObject.activeSelf };
        keeper.SetActive(true);
        Assert.Equal(new[] { false, false, true }, State());
        Application.LoadLevel("level");
        Assert.Equal(new[] { true, true, false }, State());
        mobs.mobs.Add(Child(spawner));
        // The loading scene puts things back to menu state and removes the mob added under the
        // spawner.
        Application.LoadLevel("loadingScene");
        Assert.Equal(new[] { false, false, true }, State());
        Assert.Equal(0, spawner.transform.childCount);
    }

    [Fact]
    public void SwrveKeeper_SurvivesLoads_AndLaterCopiesGo()
    {
        TestScene.Reset();
        NewStart<KeepSWRVEOnLoad>();
        KeepSWRVEOnLoad first = TestScene.Add<KeepSWRVEOnLoad>();
        first.gameObject.AddComponent<SwrveComponent>();
        Application.LoadLevel(LevelsManager.MainMenuName);
        GameObject copy = TestScene.Inactive("SWRVE");
        copy.AddComponent<SwrveComponent>();
        KeepSWRVEOnLoad second = copy.AddComponent<KeepSWRVEOnLoad>();
        copy.SetActive(true);
        // The second keeper is destroyed as a copy; the first survives the load and its
        // SwrveComponent stays the instance.
        Assert.True(first != null && second == null);
        Assert.Same(first.GetComponent<SwrveComponent>(), SwrveComponent.Instance);
    }

    [Fact]
    public void Touches_ReachButtons_Holds_Swipes_TimedLockBlocks()
    {
        TestScene.Reset();
        TestScene.InputManager();
        Probe probe = TestScene.Button<Probe>(0, 0);
        probe.gameObject.SetActive(true);
        List<KleszczInputManager.ESwipeDirection> swipes = new List<KleszczInputManager.ESwipeDirection>();
        // Swipe is static, so it is cleared again after the sequence.
        KleszczInputManager.Swipe = swipes.Add;
        TestScene.Touch(0, 0);
        Frame(TouchPhase.Stationary, 0);
        Frame(TouchPhase.Ended, 0);
        Frame(TouchPhase.Ended, 3);
        Frame(TouchPhase.Ended, 0, 1);
        KleszczInputManager.Swipe = null;
        // Begin, stationary and three ended frames give one touch, one hold, two ends and a single
        // upward swipe.
        Assert.Equal(new[] { 1, 1, 2 }, new[] { probe.touches, probe.holds, probe.ends });
        Assert.Equal(new[] { KleszczInputManager.ESwipeDirection.UP }, swipes);
        // The 0.5 second lock blocks the next touch; after a 0.5 second frame touches reach the
        // button again.
        KleszczInputManager.LockAllItemForTime(0.5f);
        TestScene.Touch(0, 0);
        Assert.Equal(1, probe.touches);
        EngineDriver.RunFrame(0.5f);
        TestScene.Touch(0, 0);
        Assert.Equal(2, probe.touches);
    }

    [Fact]
    public void ChestSpot_PlacesPresetOnlyWithCrane_RemovesOnDisable()
    {
        TestScene.Reset("level");
        GameObject prefab = TestScene.Inactive("preset");
        GameObject chest = Child(prefab);
        chest.SetActive(false);
        prefab.AddComponent<ChestsPreset>().chests = new[] { chest };
        GameObject spot = TestScene.Inactive("spot");
        spot.AddComponent<AttachChestPreset>().demPrefabz = new[] { prefab };
        ChestBehaviour.crane = true;
        // With crane set, the spot places a copy of the preset as its child, with the chest shown.
        spot.SetActive(true);
        ChestsPreset placed = spot.transform.GetChild(0).GetComponent<ChestsPreset>();
        Assert.True(placed.chests[0].activeSelf);
        spot.SetActive(false);
        // Disabling the spot destroys the placed preset. With crane off, re-enabling places
        // nothing.
        Assert.True(placed == null);
        ChestBehaviour.crane = false;
        spot.SetActive(true);
        Assert.Equal(0, spot.transform.childCount);
    }
}
