/*
 * Tests the main-menu garage end to end: Garage builds two cars with their parts, paints,
 * spoilers, neons, rims and packs, wires a buy button at x 90 and runs the first frame. Most tests
 * browse with a Next button, buy by touching x 90, then call EngineDriver.Reset and build the
 * garage again to check that ownership and the choice survive. Back builds the LastValid* buttons
 * through reflection on their public OtherMenu, Parent and buyPanel fields, and the small readers
 * Car, Body, NeonLook, Wheel, Label and Paint look at what the shown car displays. Prices are
 * fixed: cars 500, spoilers and rims 300, paints 200, the pink neon 200, against a starting cash
 * of 1000.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// The main-menu garage as its scene holds it: two cars (two paints, two rear and two front
    /// spoilers each), two neons, two rims and the phantom wheel, the packs, the buy panel with its
    /// buy button at x 90; the first frame has shown the chosen car.
    /// </summary>
    static Buy Garage()
    {
        TestScene.InputManager();
        var cars = new List<GameObject>();
        var paints = new List<_CarpaintsContainer>();
        // Each car gets body, window, neon, shadow and two wheel anchors as renderer children, and
        // two rear and two front spoilers under it.
        for (int c = 0; c < 2; c++)
        {
            GameObject car = TestScene.Inactive("car" + c);
            Parametrs p = car.AddComponent<Parametrs>();
            p.name = "car" + c;
            p.price = 500;
            // Agility 3 and handling c are what CarStats later shows as bars: car1 has three
            // agility bars and one handling bar.
            p.agility = 3;
            p.menuId = p.prefabId = p.handling = c;
            CarPaintChange paint = car.AddComponent<CarPaintChange>();
            paint.objectsToPaint_main = new[] { Part(car, "body") };
            paint.objectsToPaint_spoilers = paint.objectsToPaint_chrom = paint.objectsToPaint_carbon = new GameObject[0];
            paint.window = Part(car, "window");
            AttachNeon neon = car.AddComponent<AttachNeon>();
            neon.neon = Part(car, "neon").transform;
            neon.objectsToPaint = new[] { neon.neon.gameObject };
            car.AddComponent<AttachShadow>().shadow = Part(car, "shadow").transform;
            car.AddComponent<AttachWheels>().wheelAnchors = new[] { Part(car, "left").transform, Part(car, "right").transform };
            AttachSpoiler spoiler = car.AddComponent<AttachSpoiler>();
            spoiler.rearSpoilers = new[] { Item("rear0", car), Item("rear1", car) };
            spoiler.frontSpoilers = new[] { Item("front0", car), Item("front1", car) };
            cars.Add(car);
            // Paint lists go by car index, so Paint(1, 1) is the second paint of car1.
            paints.Add(new _CarpaintsContainer { _Carpaints = new List<_Carpaint> { Paint("red"), Paint("blue") } });
        }
        GameObject garage = TestScene.Inactive("garage");
        garage.AddComponent<CarPrefabsContainer>().cars = cars;
        CarpaintsContainers containers = garage.AddComponent<CarpaintsContainers>();
        containers._CarpaintsContainers = paints;
        containers.widmo = new Material();
        containers.window = new Material();
        garage.AddComponent<NeonsContainer>().Neons = new List<Neon>
            { new Neon { name = "white", material = new Material() }, new Neon { name = "pink", price = 200, material = new Material() } };
        WheelsContainer wheels = garage.AddComponent<WheelsContainer>();
        wheels.Wheels = new List<GameObject> { Item("rims0"), Item("rims1") };
        // The phantom wheel is an item like the rims, put on by TurnOnWidmo in
        // PhantomLookGoesOnAndOff.
        wheels.phantomWheel = Item("phantom");
        garage.AddComponent<MainMenu_CarControler>();
        garage.AddComponent<MainMenuControler>().needMoreCash = TestScene.Inactive("needMoreCash");
        garage.AddComponent<FullNitroAdd>();
        garage.AddComponent<FullHealthPackAdd>();
        garage.AddComponent<TimeShiftPackAdd>();
        // The garage is switched on only after every container is filled.
        garage.SetActive(true);

        Buy buy = TestScene.BuyPanel();
        BuyButton button = TestScene.Button<BuyButton>(90, 0);
        button.Parent = buy;
        button.gameObject.SetActive(true);
        // The first frame shows the chosen car, which Car() and the other readers rely on.
        EngineDriver.RunFrame();
        return buy;
    }

    static GameObject Part(GameObject car, string name)
    {
        // A named renderer child of car, so the car's components and the readers can reach it.
        MeshRenderer part = TestScene.Add<MeshRenderer>(name);
        part.transform.parent = car.transform;
        return part.gameObject;
    }

    /// <summary>A spoiler (under car) or a rims prefab.</summary>
    static GameObject Item(string name, GameObject car = null)
    {
        // Built inactive under car when one is given; only the rims and the phantom, having no
        // car, get WheelPhysics.
        GameObject go = TestScene.Inactive(name, car);
        itemsParamters item = go.AddComponent<itemsParamters>();
        item.name = name;
        item.price = 300;
        if (car == null)
            go.AddComponent<WheelPhysics>();
        return go;
    }

    static _Carpaint Paint(string name) => new _Carpaint { name = name, price = 200, material = new Material() };

    static T Button<T>(float x, Buy buy) where T : ItemMenuButton
    {
        T button = TestScene.Button<T>(x, 0);
        button.buyPanel = buy.gameObject;
        // This name field holds a fresh text object, which Label reads for the item the button
        // shows.
        button.name = TestScene.Text().gameObject;
        button.gameObject.SetActive(true);
        return button;
    }

    /// <summary>A LastValid* back button from a submenu to another menu.</summary>
    static T Back<T>(float x, Buy buy) where T : MenuButton
    {
        T button = TestScene.Button<T>(x, 0);
        // The fields are set by reflection since T is only known as a MenuButton; each T needs
        // public fields with these names, or GetField returns null and SetValue throws. OtherMenu
        // starts inactive and Parent stands for the open submenu.
        typeof(T).GetField("OtherMenu").SetValue(button, TestScene.Inactive("menu"));
        typeof(T).GetField("Parent").SetValue(button, new GameObject("submenu"));
        typeof(T).GetField("buyPanel").SetValue(button, buy.gameObject);
        button.gameObject.SetActive(true);
        return button;
    }

    static GameObject Car() => MainMenu_CarControler.instance.currentCarObject;

    static string Label(ItemMenuButton button) => button.name.GetComponent<TextMesh>().text;

    static Material Body() => Car().GetComponent<CarPaintChange>().objectsToPaint_main[0].GetComponent<Renderer>().material;

    static Material NeonLook() => Car().GetComponent<AttachNeon>().neon.GetComponent<Renderer>().material;

    static _Carpaint Paint(int car, int paint) => CarpaintsContainers.instance._CarpaintsContainers[car]._Carpaints[paint];

    /// <summary>The last wheel spawned on the shown car.</summary>
    static string Wheel() => Car().transform.GetChild(Car().transform.childCount - 1).GetComponent<itemsParamters>().name;

    [Fact]
    public void CarIsBrowsedBoughtAndStaysOwnedAndChosen()
    {
        TestScene.Reset();
        Buy buy = Garage();
        Button<CarButtonNext>(10, buy);
        // Next moves from car0 to car1, not yet owned, so the buy panel's acceptation shows.
        TestScene.Touch(10, 0);
        Assert.Equal("car1", Car().GetComponent<Parametrs>().name);
        Assert.Equal(1, CarPrefabsContainer.instance.prefabId);
        Assert.True(buy.acceptation.activeSelf);

        // Buying car1 costs 500, leaving 500 of the starting 1000.
        TestScene.Touch(90, 0);
        Back<LastValidCar>(20, buy);
        TestScene.Touch(20, 0);
        Assert.Equal(500, GameSettings.Cash);

        // After EngineDriver.Reset a new garage must still have car1 owned and chosen.
        EngineDriver.Reset();
        Garage();
        Assert.True(CarPrefabsContainer.instance[1].possesion);
        Assert.Equal(1, MainMenu_CarControler.instance.currentCar);
    }

    [Fact]
    public void CarStatsFollowTheShownCarWithOneBarPerPoint()
    {
        TestScene.Reset();
        Buy buy = Garage();
        CarStats stats = TestScene.Add<CarStats>();
        stats.Name = TestScene.Text();
        stats.Agility = TestScene.Text();
        stats.DamageResistance = TestScene.Text();
        stats.Handling = TestScene.Text();
        Button<CarButtonNext>(10, buy);
        TestScene.Touch(10, 0);
        // Agility 3 gives three bars and handling 1 one bar; armour was never set on the cars, so
        // it shows none.
        Assert.Equal(new[] { "car1", "agility |||", "armour ", "handling |" },
            new[] { stats.Name.text, stats.Agility.text, stats.DamageResistance.text, stats.Handling.text });
    }

    [Fact]
    public void PaintIsBrowsedBoughtAndKeptForTheCar()
    {
        TestScene.Reset();
        Buy buy = Garage();
        CarPaintButtonNext next = Button<CarPaintButtonNext>(10, buy);
        // PREVIOUS_LOOP from paint 0 wraps to the last of the two paints, blue.
        next.selectorTypeButton = SelectorTypeButton.PREVIOUS_LOOP;
        TestScene.Touch(10, 0);
        Assert.Equal("blue", Label(next));
        Assert.Same(Paint(0, 1).material, Body());

        // Blue costs 200: 1000 → 800.
        TestScene.Touch(90, 0);
        Assert.Equal(800, GameSettings.Cash);
        EngineDriver.Reset();
        Garage();
        Assert.True(Paint(0, 1).posession);
        // Ownership is kept per car: car0's blue is owned, car1's is not.
        Assert.False(Paint(1, 1).posession);
        Assert.Same(Paint(0, 1).material, Body());
        CarPaintChange paint = Car().GetComponent<CarPaintChange>();
        // Starting from blue, the first step back gives 0 and the second wraps round to 1.
        paint.setPrevious();
        Assert.Equal(1, paint.setPrevious());
    }

    [Fact]
    public void RimsAreBrowsedBoughtAndKept()
    {
        TestScene.Reset();
        Buy buy = Garage();
        Button<CarRimsButtonNext>(10, buy);
        TestScene.Touch(10, 0);
        // A frame runs before reading the wheel, so the new rims are in place by then.
        EngineDriver.RunFrame();
        Assert.Equal("rims1", Wheel());

        // rims1 is bought for 300, then the menu is left through LastValidRims.
        TestScene.Touch(90, 0);
        Back<LastValidRims>(20, buy);
        TestScene.Touch(20, 0);
        EngineDriver.Reset();
        Garage();
        // The rebuilt car again needs a frame before its rims show.
        EngineDriver.RunFrame();
        Assert.True(WheelsContainer.instance.Wheels[1].GetComponent<itemsParamters>().possesion);
        Assert.Equal("rims1", Wheel());
    }

    [Fact]
    public void NeonIsBrowsedBoughtAndKept()
    {
        TestScene.Reset();
        Buy buy = Garage();
        NeonButtonNext next = Button<NeonButtonNext>(10, buy);
        TestScene.Touch(10, 0);
        // Next goes from white to pink, shown on the neon renderer at once, before buying.
        Assert.Equal("pink", Label(next));
        Assert.Same(NeonsContainer.instance.Neons[1].material, NeonLook());

        TestScene.Touch(90, 0);
        Back<LastValidNeon>(20, buy);
        TestScene.Touch(20, 0);
        EngineDriver.Reset();
        Garage();
        Assert.True(NeonsContainer.instance.Neons[1].posession);
        Assert.Same(NeonsContainer.instance.Neons[1].material, NeonLook());
    }

    [Fact]
    public void RearAndFrontSpoilersAreBrowsedBoughtAndKept()
    {
        TestScene.Reset();
        Buy buy = Garage();
        Button<CarSpoilerButtonNext>(10, buy);
        // The button at x 10 steps the rear spoiler; this one at x 20, with rear false, steps the
        // front one.
        CarSpoilerButtonNext front = Button<CarSpoilerButtonNext>(20, buy);
        front.rear = false;
        TestScene.Touch(10, 0);
        Assert.True(buy.acceptation.activeSelf);
        TestScene.Touch(90, 0);
        TestScene.Touch(20, 0);
        Assert.Equal("front1", Label(front));
        TestScene.Touch(90, 0);
        // Two spoilers of 300 each: 1000 − 600 = 400.
        Assert.Equal(400, GameSettings.Cash);

        EngineDriver.Reset();
        Garage();
        AttachSpoiler spoiler = Car().GetComponent<AttachSpoiler>();
        // On the rebuilt car both second spoilers must be shown and owned.
        Assert.True(spoiler.rearSpoilers[1].activeSelf && spoiler.rearSpoilers[1].GetComponent<itemsParamters>().possesion);
        Assert.True(spoiler.frontSpoilers[1].activeSelf && spoiler.frontSpoilers[1].GetComponent<itemsParamters>().possesion);
    }

    [Fact]
    public void BackButtonsRestoreTheLastOwnedItems()
    {
        TestScene.Reset();
        Buy buy = Garage();
        Button<CarButtonNext>(10, buy);
        TestScene.Touch(10, 0);
        LastValidCar car = Back<LastValidCar>(20, buy);
        // car1 was only browsed, not bought, so back returns to car0 and swaps menus: OtherMenu
        // on, the submenu off.
        TestScene.Touch(20, 0);
        Assert.Equal(0, MainMenu_CarControler.instance.currentCar);
        Assert.True(car.OtherMenu.activeSelf && !car.Parent.activeSelf);

        Button<CarPaintButtonNext>(30, buy);
        Button<CarRimsButtonNext>(40, buy);
        Button<NeonButtonNext>(50, buy);
        Button<CarSpoilerButtonNext>(60, buy);
        // Each Next moves to an item that is not owned: blue paint, rims1, pink neon, rear1.
        foreach (float x in new float[] { 30, 40, 50, 60 })
            TestScene.Touch(x, 0);
        Back<LastValidCarpaint>(35, buy);
        Back<LastValidRims>(45, buy);
        Back<LastValidNeon>(55, buy);
        Back<LastValidSpoiler>(65, buy);
        // Each back press restores the owned first item; the frame after lets the rims be put on
        // again.
        foreach (float x in new float[] { 35, 45, 55, 65 })
            TestScene.Touch(x, 0);
        EngineDriver.RunFrame();
        Assert.Same(Paint(0, 0).material, Body());
        Assert.Equal("rims0", Wheel());
        Assert.Same(NeonsContainer.instance.Neons[0].material, NeonLook());
        Assert.Equal("rear0", MainMenu_CarControler.instance.nameRearSpoiler());
        // With nothing bought, the buy panel ends hidden.
        Assert.False(buy.panel.activeSelf);
    }

    [Fact]
    public void PacksFillNitroAndHealthAndAddATimeShift()
    {
        TestScene.Reset();
        Buy buy = Garage();
        // Health is dropped to 1 so the health pack has something to fill.
        GameSettings.health = 1;
        BuyPackes pack = TestScene.Button<BuyPackes>(10, 0);
        pack.Parent = buy;
        pack.gameObject.SetActive(true);
        foreach (itemTypes type in new[] { itemTypes.Nitro, itemTypes.Health, itemTypes.TimeShift })
        {
            buy.itemType = type;
            // The price is set anew for each pack, 100 each: 1000 − 300 = 700.
            buy.price = 100;
            TestScene.Touch(10, 0);
        }
        Assert.Equal(GameSettings.abilities[1].currentVal(), GameSettings.nitro);
        Assert.Equal(GameSettings.abilities[0].currentVal(), GameSettings.health);
        // Time-shift packs are counted in PlayerPrefs, not filled like nitro and health.
        Assert.Equal(1, PlayerPrefs.GetInt("TimeShiftPacks"));
        Assert.Equal(700, GameSettings.Cash);
    }

    [Fact]
    public void PhantomLookGoesOnAndOff()
    {
        TestScene.Reset();
        Garage();
        EngineDriver.RunFrame();
        CarPaintChange paint = Car().GetComponent<CarPaintChange>();
        AttachWheels wheels = Car().GetComponent<AttachWheels>();
        // Turning the phantom look on puts the phantom material on window and body and the phantom
        // wheel on the car.
        paint.TurnOnWidmo();
        wheels.TurnOnWidmo();
        Assert.Same(CarpaintsContainers.instance.widmo, paint.window.GetComponent<Renderer>().material);
        Assert.Same(CarpaintsContainers.instance.widmo, Body());
        Assert.Equal("phantom", Wheel());

        // Turning it off brings back the window material, the owned paint and rims0; the wheel
        // needs a frame to show again.
        paint.TurnOfWidmo();
        wheels.TurnOffWidmo();
        EngineDriver.RunFrame();
        Assert.Same(CarpaintsContainers.instance.window, paint.window.GetComponent<Renderer>().material);
        Assert.Same(Paint(0, 0).material, Body());
        Assert.Equal("rims0", Wheel());
    }

    [Fact]
    public void ScreenshotHidesTheMenuThenShowsItAgain()
    {
        TestScene.Reset();
        Buy buy = Garage();
        ScreenButton screen = TestScene.Button<ScreenButton>(10, 0);
        screen.gameObject.AddComponent<MeshRenderer>();
        screen.toHide = new[] { new GameObject("menu") };
        screen.toShow = new[] { TestScene.Inactive("logo") };
        screen.buyPanel = buy;
        // The shot goes to a temp path, deleted first so that its presence after the touch shows
        // it was written.
        screen.screenshotFilename = Path.Combine(Path.GetTempPath(), "garage_shot.png");
        File.Delete(screen.screenshotFilename);
        screen.gameObject.SetActive(true);

        TestScene.Touch(10, 0);
        Assert.True(File.Exists(screen.screenshotFilename));
        // While the shot is taken the menu and the button's own renderer are hidden and the logo
        // is shown.
        Assert.False(screen.toHide[0].activeSelf || screen.GetComponent<Renderer>().enabled);
        Assert.True(screen.toShow[0].activeSelf);

        // After a frame of 1.1 seconds the menu and renderer show again and the logo hides.
        EngineDriver.RunFrame(1.1f);
        Assert.True(screen.toHide[0].activeSelf && screen.GetComponent<Renderer>().enabled);
        Assert.False(screen.toShow[0].activeSelf);
    }
}
