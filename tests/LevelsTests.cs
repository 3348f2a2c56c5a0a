/*
 * Drives the level-selection and licence-plate menus through TestScene. Each test builds
 * components with their public fields set before activation, then runs frames or simulated
 * touches. It then checks active flags, the static LevelsManager and GameSettings values, and
 * LevelStatistic records. Touches find buttons by screen position, so where a helper places a
 * button decides which later TestScene.Touch hits it. LevelsManager, GameSettings and PlayerPrefs
 * are static, so every test starts from TestScene.Reset. Admob's interstitial count is read before
 * acting and compared relative to that reading.
 */
using System.Collections.Generic;
using System.Linq;
using admob;
using UnityEngine;
using Xunit;

public class LevelsTests
{
    /// <summary>
    /// Returns n new GameObjects named o0 to o(n-1), used as arrays of flags such as five star
    /// icons or three mission splashes.
    /// </summary>
    static GameObject[] Objects(int n) =>
        Enumerable.Range(0, n).Select(i => new GameObject("o" + i)).ToArray();

    /// <summary>
    /// The chooser is activated only after id and frame are set, so its start-up already sees them.
    /// The frame's activeSelf is how the tests tell which chooser is selected.
    /// </summary>
    static LevelChooser Chooser(int id, float x)
    {
        LevelChooser button = TestScene.Button<LevelChooser>(x, 0);
        button.id = id;
        button.frame = new GameObject("frame");
        button.gameObject.SetActive(true);
        return button;
    }

    /// <summary>The menu's SWRVE object, kept across scenes, with the SDK started.</summary>
    static void Swrve()
    {
        GameObject go = TestScene.Inactive("SWRVE");
        go.AddComponent<SwrveComponent>();
        go.AddComponent<SWRVE_Attributes_Manager>();
        // cars gets an empty list before the object is activated, so the container starts with a
        // non-null list.
        go.AddComponent<CarPrefabsContainer>().cars = new List<GameObject>();
        go.SetActive(true);
        // Keeps the object through the scene load that Level.Run causes in the reached-levels
        // test.
        Object.DontDestroyOnLoad(go);
        EngineDriver.RunFrame();
    }

    /// <summary>The endless levels' menu with the lock over level 2, which needs 5 stars.</summary>
    static LockerLevel EndlessLevels()
    {
        TestScene.Reset();
        TestScene.Add<LevelsManager>();
        TestScene.InputManager();
        // Id 2 matches the second chooser built in the tests below, so choosing that level is what
        // shows or hides this lock.
        LockerLevel locker = TestScene.Add<LockerLevel>();
        locker.id = 2;
        locker.lockObject = new GameObject("lock");
        return locker;
    }

    [Fact]
    public void ChoosingAnEndlessLevelChecksItsStarsAndLocksAndMovesTheFrame()
    {
        LockerLevel locker = EndlessLevels();
        // Chooser id 0 sits at x 0 and id 2 at x 5, so Touch(5, 0) selects level 2.
        LevelChooser first = Chooser(0, 0), second = Chooser(2, 5);
        Admob.Instance().initAdmob("banner", "interstitial");
        Admob.Instance().loadInterstitial();
        // The interstitial is loaded before the count is read, so a show caused by choosing a
        // level can be told from none.
        int shown = Admob.Instance().interstitialsShown;
        // On the first frame the level with id 0 is selected, and no interstitial is shown yet.
        EngineDriver.RunFrame();
        Assert.True(first.frame.activeSelf);
        Assert.False(second.frame.activeSelf);
        Assert.Equal(shown, Admob.Instance().interstitialsShown);

        TestScene.Touch(5, 0);
        Assert.Equal(shown + 1, Admob.Instance().interstitialsShown);
        Assert.Equal(2, LevelsManager.currentEndlessLevelId);
        Assert.True(locker.lockObject.activeSelf);
        Assert.True(second.frame.activeSelf);
        Assert.False(first.frame.activeSelf);

        // Best score 5 meets level 2's five stars, so choosing the same level again hides the
        // lock: the stars are checked on each choice.
        GameSettings.Stars_BestScore = 5;
        TestScene.Touch(5, 0);
        Assert.False(locker.lockObject.activeSelf);
    }

    [Fact]
    public void AWorseRunKeepsTheBestStarScoreAndTheLevelOpen()
    {
        LockerLevel locker = EndlessLevels();
        Chooser(2, 5);
        PlayerManager player = SingletonBehaviour<PlayerManager>.instance;
        player.stars = 5;
        // Two saves, first with 5 stars and then with 1. The second must update lastStars but
        // leave Stars_BestScore at 5.
        player.Save();
        player.stars = 1;
        player.Save();

        // Choosing level 2 reads the best score, not the last one, so the 5-star lock stays off.
        TestScene.Touch(5, 0);
        Assert.Equal(1, GameSettings.lastStars);
        Assert.Equal(5, GameSettings.Stars_BestScore);
        Assert.False(locker.lockObject.activeSelf);
    }

    [Fact]
    public void BrowsingMissionsChoosesTheCareerLevel()
    {
        TestScene.Reset();
        TestScene.Add<LevelsManager>();
        TestScene.InputManager();
        GameObject go = TestScene.Inactive("MissionPanel");
        MissionPanel panel = go.AddComponent<MissionPanel>();
        panel.MissonName = TestScene.Text();
        panel.MissonLabel = TestScene.Text();
        panel.MissionSplash = Objects(3);
        panel.NextLeft = TestScene.Button<MissionChooseNext>(0, 0);
        panel.NextRight = TestScene.Button<MissionChooseNext>(5, 0);
        // Only the right button is flagged; the left keeps IamRightButton false and steps back.
        panel.NextRight.IamRightButton = true;
        go.SetActive(true);
        // Activating the panel registers it as the instance and switches LevelsManager into Career
        // mode. At mission 1 the left button is hidden.
        Assert.Same(panel, MissionPanel.instance);
        Assert.Same(LevelMode.Career, LevelsManager.CurrentMode);
        Assert.False(panel.NextLeft.gameObject.activeSelf);

        TestScene.Touch(5, 0);
        // Two steps right from mission 1 reach mission 3, the last of three splashes, so the right
        // button hides.
        TestScene.Touch(5, 0);
        Assert.Equal("MISSION 3:", panel.MissonLabel.text);
        Assert.True(panel.MissionSplash[2].activeSelf);
        Assert.False(panel.NextRight.gameObject.activeSelf);
        // One step left lands on mission 2, which is Levels_Career[1]: list index is mission
        // number minus one.
        TestScene.Touch(0, 0);
        Assert.Equal("Hijack the Truck Full Of Gold", panel.MissonName.text);
        Assert.Same(LevelsManager.Levels_Career[1], LevelsManager.currentLevel);
    }

    [Fact]
    public void RunningALevelRecordsOnlyImprovementsAndReportsTheReachedLevels()
    {
        TestScene.Reset();
        TestScene.Add<LevelsManager>();
        Swrve();
        // With Endless mode left by Reset, currentLevel follows this id.
        LevelsManager.currentEndlessLevelId = 1;
        Level level = LevelsManager.currentLevel;
        // Run loads "loadingScene" and records 1 as the top reached endless level.
        level.Run();
        Assert.Equal("loadingScene", Application.loadedLevelName);
        Assert.Equal(1, LevelsManager.ModeStat.Endless.TopReachedLevel);

        GameSettings.score = 100;
        GameSettings.speed = 50;
        GameSettings.lastStars = 2;
        GameSettings.CashErnedForNewScore = 30;
        // Three seconds of game time pass during the run, which End records as both FirstTime and
        // LongestTime of 3.
        EngineDriver.RunFrame(3f);
        level.End();
        // End queues SDK user events: one with the reached levels as strings (career "0", since no
        // career level ran) and one carrying the gold balance.
        var user = SwrveComponent.Instance.SDK.EventQueue.First(e => e.type == "user").payload;
        Assert.Equal("1", user["endless_Level"]);
        Assert.Equal("0", user["career_Level"]);
        var currencies = SwrveComponent.Instance.SDK.EventQueue.First(e => e.type == "user" && e.payload.ContainsKey("gold")).payload;
        Assert.Equal(GameSettings.Cash.ToString(), currencies["gold"]);

        // The replay has a lower score (40 < 100), less cash (10 < 30) and no frames. The
        // statistic counts attempt 2 but keeps the first run's top score, cash and time, so only
        // improvements are recorded.
        level.Run();
        Assert.Equal(1, Level.Replay_attempts);
        GameSettings.score = 40;
        GameSettings.CashErnedForNewScore = 10;
        level.End();
        LevelStatistic stat = level.levelStatistic;
        Assert.Equal(2, stat.Attempts);
        Assert.Equal(100, stat.TopScore);
        Assert.Equal(50f, stat.TopSpeed);
        Assert.Equal(2, stat.TopStar);
        Assert.Equal(30, stat.FirstTimeCashEarned);
        Assert.Equal(30, stat.TopCashErned);
        Assert.Equal(3f, stat.FirstTime);
        Assert.Equal(3f, stat.LongestTime);
    }

    [Fact]
    public void TouchingAPlateShowsItsHintOrPutsItOnTheCar()
    {
        TestScene.Reset();
        TestScene.InputManager();
        GameObject carPlate = new GameObject("plate");
        carPlate.AddComponent<MeshRenderer>();
        GameObject car = TestScene.Inactive("car");
        // The car's plate object stays hidden until a plate is chosen.
        car.AddComponent<LicensePlate>().licensePlates = new[] { carPlate };
        car.SetActive(true);
        Assert.False(carPlate.activeSelf);

        ChangeLicensePlateButton template = TestScene.Button<ChangeLicensePlateButton>(0, 0);
        template.gameObject.AddComponent<MeshRenderer>();
        template.anchor01 = new GameObject("anchor01");
        // The touches below at x 8 and x 2 reach ids 4 and 1, two apart per column, matching
        // anchor01's x of 2.
        template.anchor01.transform.position = new Vector3(2, 0, 10);
        template.anchor02 = new GameObject("anchor02");
        template.anchor02.transform.position = new Vector3(0, 2, 10);
        template.info = TestScene.Text();
        template.starsIfNeeded = TestScene.Add<StarsInMenu>();
        template.starsIfNeeded.stars = Objects(5);
        template.likeFo = new GameObject("likeFo");
        template.likeAf = new GameObject("likeAf");
        template.gameObject.SetActive(true);
        EngineDriver.RunFrame();
        EngineDriver.RunFrame();
        Assert.False(template.GetComponent<Renderer>().enabled);
        Assert.False(carPlate.activeSelf);

        // Plate id k sits in row k / 5, column k % 5: id 4 needs 3 stars, id 1 is owned.
        TestScene.Touch(8, 200);
        // Touching the locked plate shows the stars panel with three of five icons lit, for the
        // three stars it needs.
        Assert.True(template.starsIfNeeded.gameObject.activeSelf);
        Assert.Equal(new[] { true, true, true, false, false }, template.starsIfNeeded.stars.Select(s => s.activeSelf));

        // Touching owned plate 1 makes it current, hides the stars panel and shows the plate on
        // the car with its texture offset set.
        TestScene.Touch(2, 200);
        Assert.Equal(1, LicensePlatesManager.currentPlate.id);
        Assert.False(template.starsIfNeeded.gameObject.activeSelf);
        Assert.True(carPlate.activeSelf);
        Assert.Equal(new Vector2(0.25f, 0), carPlate.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));

        // A plate won while its button is shown rebuilds the button without subscribing it twice.
        int handlers = LicensePlatesManager.OnChangePlateEvent.GetInvocationList().Length;
        LicensePlatesManager.Get(9).SetPossesion();
        LicensePlatesManager.Get(9).SetPossesion(false);
        Assert.Equal(handlers, LicensePlatesManager.OnChangePlateEvent.GetInvocationList().Length);
    }

    [Fact]
    public void TheBestStarScoreUnlocksPlatesAndRaisesTheNewPlateEvent()
    {
        TestScene.Reset();
        // The best score is set before the manager exists, so its start-up reads 2.
        GameSettings.Stars_BestScore = 2;
        int raised = 0;
        System.Action count = () => raised++;
        // Subscribed only around Add, which runs the manager's start-up at once. It is removed
        // afterwards so the static event keeps no handler into later tests.
        LicensePlatesManager.OnNewPlatesEvent += count;
        TestScene.Add<LicensePlatesManager>();
        LicensePlatesManager.OnNewPlatesEvent -= count;

        // Best score 2 opens plates up to id 3 but not 4, makes 3 current, and lists plate 2 as
        // new.
        Assert.Equal(2, raised);
        Assert.True(LicensePlatesManager.Get(3).acces);
        Assert.False(LicensePlatesManager.Get(4).acces);
        Assert.Contains(LicensePlatesManager.Get(2), LicensePlatesManager.NewLicensePlates);
        Assert.Same(LicensePlatesManager.Get(3), LicensePlatesManager.currentPlate);
    }
}
