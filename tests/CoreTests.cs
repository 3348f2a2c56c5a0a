using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>The main menu: a one-car garage with two paints, the camera's manager, the buy panel.</summary>
    static Buy Shop()
    {
        // The camera manager is put on the input manager's object; the car and garage below are
        // built inactive, so every field is filled before they are switched on.
        TestScene.InputManager().gameObject.AddComponent<MainMenuCameraManager>();
        GameObject car = TestScene.Inactive("car");
        car.AddComponent<Parametrs>();
        var paint = car.AddComponent<CarPaintChange>();
        // All four paint slots share one empty array, so only the window gets a renderer.
        paint.objectsToPaint_main = paint.objectsToPaint_spoilers = paint.objectsToPaint_chrom = paint.objectsToPaint_carbon = new GameObject[0];
        paint.window = TestScene.Add<MeshRenderer>().gameObject;
        car.AddComponent<AttachWheels>().wheelAnchors = new Transform[0];
        car.AddComponent<AttachShadow>().shadow = new GameObject("shadow").transform;
        var neon = car.AddComponent<AttachNeon>();
        neon.neon = new GameObject("neon").transform;
        neon.objectsToPaint = new GameObject[0];
        var spoiler = car.AddComponent<AttachSpoiler>();
        // Rear and front spoilers share one array with a single item.
        spoiler.rearSpoilers = spoiler.frontSpoilers = new[] { TestScene.Add<itemsParamters>().gameObject };
        GameObject garage = TestScene.Inactive("garage");
        garage.AddComponent<CarPrefabsContainer>().cars = new List<GameObject> { car };
        // One paint container for the one car, holding two paints, so a materialId of 1 in the
        // tests names the second paint.
        garage.AddComponent<CarpaintsContainers>()._CarpaintsContainers = new List<_CarpaintsContainer>
            { new _CarpaintsContainer { _Carpaints = new List<_Carpaint> { new _Carpaint(), new _Carpaint() } } };
        garage.AddComponent<WheelsContainer>().Wheels = new List<GameObject> { TestScene.Add<itemsParamters>().gameObject };
        garage.AddComponent<NeonsContainer>().Neons = new List<Neon> { new Neon() };
        garage.AddComponent<MainMenu_CarControler>();
        garage.AddComponent<MainMenuControler>().needMoreCash = TestScene.Inactive("needMoreCash");
        // The garage is switched on only after every container on it is filled.
        garage.SetActive(true);

        // The buy panel is built last, on a scene that now holds the garage and its controllers.
        return TestScene.BuyPanel();
    }

    static AbillityPanel Panel(int index)
    {
        // The panel is built inactive and shows ability number index; its price, name and now/next
        // strings are fresh text objects, and the stars get plain on and off prefabs before it is
        // switched on.
        GameObject go = TestScene.Inactive("abilityPanel");
        var panel = go.AddComponent<AbillityPanel>();
        panel.index = index;
        panel.price = TestScene.Text();
        panel.name = TestScene.Text();
        panel.stringA = TestScene.Text();
        panel.stringB = TestScene.Text();
        panel.priceSymbol = new GameObject("symbol");
        panel._stars = TestScene.Add<stars>();
        panel._stars.starOnPrefab = new GameObject("on");
        panel._stars.starOffPrefab = new GameObject("off");
        go.SetActive(true);
        return panel;
    }

    static MenuListener_InLevelText Label(MenuListener_InLevelTextType type)
    {
        // The TextMesh is added ahead of the listener, and max and available are plain objects
        // whose active state the tests read.
        GameObject go = TestScene.Inactive(type.ToString());
        go.AddComponent<TextMesh>();
        var label = go.AddComponent<MenuListener_InLevelText>();
        label.type = type;
        label.max = new GameObject("max");
        label.available = new GameObject("available");
        go.SetActive(true);
        return label;
    }

    static string Text(Component c)
    {
        return c.GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// Paint 1 costs 1200 against a starting cash of 1000: the button must leave cash at 1000, the
    /// paint unowned and the need-more-cash panel open.
    /// </summary>
    [Fact]
    public void BuyButton_ShortCashForAPaint_OpensNeedMoreCash_ChargesNothing()
    {
        TestScene.Reset();
        Buy buy = Shop();
        buy.itemType = itemTypes.Carpaint;
        buy.materialId = 1;
        buy.price = 1200;
        // The button sits at screen point 0,0, the point the touch below presses.
        var button = TestScene.Button<BuyButton>(0, 0);
        button.Parent = buy;
        button.gameObject.SetActive(true);

        // checkAndSet is called directly so that tooExpensive reflects the price set above before
        // the touch.
        buy.checkAndSet();
        Assert.True(buy.tooExpensive.activeSelf);
        TestScene.Touch(0, 0);
        Assert.Equal(1000, GameSettings.Cash);
        Assert.False(CarpaintsContainers.instance._CarpaintsContainers[0]._Carpaints[1].posession);
        Assert.True(MainMenuControler.instance.needMoreCash.activeSelf);
    }

    [Fact]
    public void BuyAbillity_ChargesTheShownPrice_PanelShowsNextLevel_NothingAtMax()
    {
        TestScene.Reset();
        Buy buy = Shop();
        // buy.price is 100, yet the test expects 500 taken below: the charge follows the price the
        // ability panel shows, not this field.
        buy.price = 100;
        var button = TestScene.Button<BuyAbillity>(0, 0);
        button.Parent = buy;
        button._abillityPanel = Panel(1);
        button.gameObject.SetActive(true);

        // Cash goes 1000 → 500 and ability 1 goes from level 0 to 1, after which the panel's texts
        // and its price of 1000 move on to the following step.
        TestScene.Touch(0, 0);
        Assert.Equal(1, GameSettings.abilities[1].level);
        Assert.Equal(500, GameSettings.Cash);
        Assert.Equal("now: 2", button._abillityPanel.stringA.text);
        Assert.Equal("next: 3", button._abillityPanel.stringB.text);
        Assert.Equal("1000", button._abillityPanel.price.text);

        // Two getNext calls raise the level from 1 to 3 without paying; UpdatePanel refreshes the
        // shown price before buying again.
        GameSettings.Cash = 5000;
        GameSettings.abilities[1].getNext();
        GameSettings.abilities[1].getNext();
        button._abillityPanel.UpdatePanel();
        // Two touches: the first buys level 4 for 4000 (5000 → 1000), the second finds the ability
        // at its top and charges nothing, leaving next at max and the price empty.
        TestScene.Touch(0, 0);
        TestScene.Touch(0, 0);
        Assert.Equal(4, GameSettings.abilities[1].level);
        Assert.Equal(1000, GameSettings.Cash);
        Assert.Equal("max", button._abillityPanel.stringB.text);
        Assert.Equal("", button._abillityPanel.price.text);
    }

    [Fact]
    public void TestAddCash_AddsCashAndSavesIt()
    {
        TestScene.Reset();
        // TestAddCash needs only the input manager, not the shop.
        TestScene.InputManager();
        var button = TestScene.Button<TestAddCash>(0, 0);
        // 250 on top of the starting 1000 gives 1250, read back from PlayerPrefs so the check
        // shows the sum was saved, not only held in GameSettings.
        button.val = 250;
        button.gameObject.SetActive(true);

        TestScene.Touch(0, 0);
        Assert.Equal(1250, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void DebugButton_ResetsSettings_TextsFollow()
    {
        TestScene.Reset();
        Shop();
        // Cash, nitro and ability 0 are moved away from their defaults so the reset has something
        // to undo.
        GameSettings.Cash = 5;
        GameSettings.nitro = 2;
        GameSettings.abilities[0].getNext();
        var cash = Label(MenuListener_InLevelTextType.TOTAL_SCORE_TEXT);
        TestScene.Button<DebugButton>(0, 0).gameObject.SetActive(true);

        TestScene.Touch(0, 0);
        Assert.Equal(1000, GameSettings.Cash);
        Assert.Equal(0, GameSettings.nitro);
        Assert.Equal(0, GameSettings.abilities[0].level);
        // The cash label reads 1000 with no frame run after the touch, so it follows the reset at
        // once.
        Assert.Equal("1000", Text(cash));
    }

    [Fact]
    public void ChangeSpeedUnits_SwitchesSpeedsToMiles()
    {
        TestScene.Reset();
        TestScene.InputManager();
        // The speeds are set before the first frame fills the texts: lastSpeed shows 100 with its
        // unit since unit is true, while the record 150 is shown bare.
        GameSettings.speed = 100;
        GameSettings.speedRecord = 150;
        var summary = TestScene.Add<SpeedSummary>();
        summary.lastSpeed = TestScene.Text().gameObject.AddComponent<VelocityText>();
        summary.lastSpeed.unit = true;
        summary.topSpeed = TestScene.Text().gameObject.AddComponent<VelocityText>();
        var button = TestScene.Button<ChangeSpeedUnits>(0, 0);
        button.gameObject.AddComponent<TextMesh>();
        button.selfText = true;
        button._velocityText = summary.lastSpeed;
        button._velocityUnitText = TestScene.Text().gameObject.AddComponent<VelocityUnitText>();
        button.gameObject.SetActive(true);

        EngineDriver.RunFrame();
        Assert.Equal("100 km/h", Text(summary.lastSpeed));
        Assert.Equal("150", Text(summary.topSpeed));

        TestScene.Touch(0, 0);
        Assert.False(GameSettings.IsKM);
        // 100 km/h is about 62.1 mph, shown as 62 with the mph unit.
        Assert.Equal("62 mph", Text(summary.lastSpeed));
        Assert.Equal("mph", Text(button._velocityUnitText));
        // With selfText set, the button's own TextMesh now offers the switch back to kilometres.
        Assert.Equal("Km PH?", Text(button));
    }

    [Fact]
    public void ButtonCameraChanger_ShowsItsView_BackReturns()
    {
        TestScene.Reset();
        Buy buy = Shop();
        // View 2 has a listener child, expected off while the starting view is shown and on once
        // the button brings up view 2.
        var view = TestScene.Add<MenuCamera>("view");
        view.id = 2;
        GameObject listener = TestScene.Inactive("listener", view.gameObject);
        listener.AddComponent<MenuCameraListener>();
        listener.SetActive(true);
        GameObject menu = TestScene.Add<VisibleControler>().gameObject;
        var go = TestScene.Button<ButtonCameraChanger>(0, 0);
        go.camera = view;
        go.AdditionalSwrveEvents = new AdditionalSwrveEvent[0];
        go.gameObject.SetActive(true);
        var back = TestScene.Button<backAbillities>(5, 0);
        back.buyPanel = buy.gameObject;
        back.gameObject.SetActive(true);
        // One frame lets the camera manager settle on its starting view before the first checks.
        EngineDriver.RunFrame();
        Assert.False(listener.activeSelf);
        Assert.True(menu.activeSelf);

        TestScene.Touch(0, 0);
        // After the camera button a frame is run before checking, while the back touch below is
        // checked at once.
        EngineDriver.RunFrame();
        Assert.True(listener.activeSelf);
        Assert.False(menu.activeSelf);

        // backAbillities returns to the menu: the listener goes off and the VisibleControler
        // object shows again.
        TestScene.Touch(5, 0);
        Assert.False(listener.activeSelf);
        Assert.True(menu.activeSelf);
    }

    [Fact]
    public void MenuTexts_FollowCashAndNitro()
    {
        TestScene.Reset();
        var cash = Label(MenuListener_InLevelTextType.ON_HIDE_HUD_TOTAL_SCORE);
        var nitro = Label(MenuListener_InLevelTextType.BOOST_SHORT_TEXT_IN_MENU);

        // Cash goes 1000 → 1300 and both labels follow with no frame run; nitro set to ability 1's
        // current value reads 1 and switches the max object on instead of available.
        GameSettings.Cash += 300;
        GameSettings.nitro = GameSettings.abilities[1].currentVal();
        Assert.Equal("CASH: 1300", Text(cash));
        Assert.Equal("1", Text(nitro));
        Assert.True(nitro.max.activeSelf);
        Assert.False(nitro.available.activeSelf);
    }

    [Fact]
    public void Achievements_CountOnce_BarShowsShareOnCamera11()
    {
        TestScene.Reset();
        Buy buy = Shop();
        buy.itemType = itemTypes.RearSpoiler;
        var buyButton = TestScene.Button<BuyButton>(5, 0);
        buyButton.Parent = buy;
        buyButton.gameObject.SetActive(true);
        // The same rear-spoiler buy is pressed twice, which the test name says must count once.
        TestScene.Touch(5, 0);
        TestScene.Touch(5, 0);
        var button = TestScene.Button<ButtonCameraChanger>(0, 0);
        button.camera = TestScene.Add<MenuCamera>();
        button.camera.id = 11;
        button.progresBar = TestScene.Add<AchievementsProgressBar>();
        button.AdditionalSwrveEvents = new AdditionalSwrveEvent[0];
        button.gameObject.SetActive(true);

        TestScene.Touch(0, 0);
        // Opening camera 11 sizes the progress bar along x to the share of achievements earned,
        // expected as 2 of Achievements.count, compared to three decimal places.
        Assert.Equal(2f / Achievements.count, button.progresBar.transform.localScale.x, 3);
    }
}
