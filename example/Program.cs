/*
 * Builds a small main-menu garage scene in code and drives it with simulated touches, printing the
 * state after each one. Most objects are created inactive, their public fields are filled, and
 * only then are they activated, so each component's Awake sees filled fields. The car, paint, neon
 * and wheel containers are made before the menu and the garage, which read them. Three buttons are
 * placed on layer 13, and a camera carries the input manager. Frames then run, with a touch before
 * each printed line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: plays the host's part for the main-menu garage. It builds the scene's objects in
/// code, as Unity would load them, then runs frames and touches the buttons through Input.touches.
/// </summary>
public static class Program
{
    /// <summary>
    /// Kept in a static field so Print can read the panel's flags and price after every touch.
    /// </summary>
    static Buy buy;

    public static void Main()
    {
        // Called before any component exists, so everything below is created after the main-menu
        // level is loaded.
        Application.LoadLevel(LevelsManager.MainMenuName);
        new GameObject("LevelsManager").AddComponent<LevelsManager>();

        // AddComponent on an inactive object holds back Awake until SetActive(true), and
        // CarPrefabsContainer.Awake reads cars, so the list must be set first.
        CarPrefabsContainer cars = Inactive("Cars").AddComponent<CarPrefabsContainer>();
        // Two cars at indexes 0 and 1: Rocket costs 0 and is owned by the container's rule for
        // index 0, and Thunder costs 3000.
        cars.cars = new List<GameObject> { Car("Rocket", 0, 0), Car("Thunder", 1, 3000) };
        cars.gameObject.SetActive(true);

        CarpaintsContainers paints = Inactive("Paints").AddComponent<CarpaintsContainers>();
        paints.window = new Material();
        paints.widmo = new Material();
        // One paint list per car, indexed by car menuId, so there are as many lists as cars.
        paints._CarpaintsContainers = new List<_CarpaintsContainer> { Paints(), Paints() };
        paints.gameObject.SetActive(true);

        NeonsContainer neons = Inactive("Neons").AddComponent<NeonsContainer>();
        neons.Neons = new List<Neon> { new Neon { name = "none", material = new Material() }, new Neon { name = "blue", price = 500, material = new Material() } };
        neons.gameObject.SetActive(true);

        WheelsContainer wheels = Inactive("Wheels").AddComponent<WheelsContainer>();
        wheels.Wheels = new List<GameObject> { Wheel("stock"), Wheel("chrome") };
        // The phantom wheel is kept apart from the pickable Wheels list.
        wheels.phantomWheel = Wheel("phantom");
        wheels.gameObject.SetActive(true);

        MainMenuControler menu = Inactive("MainMenu").AddComponent<MainMenuControler>();
        // The need-more-cash window starts hidden; NeedMoreCash only switches it on.
        menu.needMoreCash = Inactive("NeedMoreCash");
        menu.gameObject.SetActive(true);
        // Added active, so its Awake runs at once and its Start runs on the first frame, after the
        // containers above are already in place.
        new GameObject("Garage").AddComponent<MainMenu_CarControler>();

        GameObject panel = Inactive("BuyPanel");
        buy = panel.AddComponent<Buy>();
        buy.panel = new GameObject("Panel");
        buy.tooExpensive = new GameObject("TooExpensive");
        buy.acceptation = new GameObject("Accept");
        buy.priceEX_textmesh = new GameObject("PriceEx");
        buy.priceEX_textmesh.AddComponent<TextMesh>();
        buy.priceACC_textmesh = new GameObject("PriceAcc");
        buy.priceACC_textmesh.AddComponent<TextMesh>();
        panel.SetActive(true);

        // The buttons sit at x 100, 200 and 300, far enough apart that a touch at one x finds only
        // that button.
        Button<CarButtonNext>(100).buyPanel = panel;
        Button<BuyButton>(200).Parent = buy;
        Button<TestAddCash>(300).val = 5000;

        GameObject manager = new GameObject("Manager");
        // Given the MainCamera tag and a Camera, because Unity finds the main camera by that tag.
        manager.tag = "MainCamera";
        manager.AddComponent<Camera>();
        manager.AddComponent<KleszczInputManager>();

        // The first frame runs Start methods, so the garage shows the saved active car, which is
        // car 0 when none is saved.
        EngineDriver.RunFrame();
        Print("start");
        Touch(100, "next car");
        Touch(200, "buy");
        Touch(300, "add cash");
        Touch(100, "next car");
        Touch(200, "buy");
    }

    /// <summary>
    /// The object starts inactive, so any component added to it waits for SetActive(true) before
    /// its Awake runs; parent is optional.
    /// </summary>
    static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The MeshRenderer gives the paint, shadow and neon code a renderer to work on.
    /// </summary>
    static GameObject Painted(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<MeshRenderer>();
        return go;
    }

    /// <summary>
    /// A car prefab with its paint, neon, shadow, wheel anchors and spoilers.
    /// </summary>
    static GameObject Car(string name, int id, int price)
    {
        // The prefab stays inactive; the garage instantiates a copy and activates only that copy.
        GameObject car = Inactive(name);
        Parametrs parametrs = car.AddComponent<Parametrs>();
        parametrs.name = name;
        parametrs.price = price;
        // menuId and prefabId both equal the car's list index, which the paint lists and saved
        // keys are indexed by.
        parametrs.menuId = id;
        parametrs.prefabId = id;

        CarPaintChange paint = car.AddComponent<CarPaintChange>();
        paint.objectsToPaint_main = new[] { Painted("Body", car) };
        paint.objectsToPaint_spoilers = new GameObject[0];
        paint.objectsToPaint_chrom = new GameObject[0];
        paint.objectsToPaint_carbon = new GameObject[0];
        paint.window = Painted("Window", car);

        car.AddComponent<AttachShadow>().shadow = Painted("Shadow", car).transform;
        AttachNeon neon = car.AddComponent<AttachNeon>();
        neon.neon = Painted("Neon", car).transform;
        neon.objectsToPaint = new[] { neon.neon.gameObject };

        AttachWheels wheels = car.AddComponent<AttachWheels>();
        // There are four wheel anchors, each a child of the car.
        wheels.wheelAnchors = new Transform[4];
        for (int i = 0; i < 4; i++)
            wheels.wheelAnchors[i] = new GameObject("Anchor" + i) { transform = { parent = car.transform } }.transform;

        AttachSpoiler spoilers = car.AddComponent<AttachSpoiler>();
        // Entry 0 of each spoiler array is the bare option, "no wing" or "no lip".
        spoilers.rearSpoilers = new[] { Spoiler("no wing", car), Spoiler("wing", car) };
        spoilers.frontSpoilers = new[] { Spoiler("no lip", car), Spoiler("lip", car) };
        return car;
    }

    static GameObject Spoiler(string name, GameObject car)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = car.transform;
        itemsParamters item = go.AddComponent<itemsParamters>();
        item.name = name;
        item.price = 300;
        return go;
    }

    static _CarpaintsContainer Paints()
    {
        return new _CarpaintsContainer
        {
            _Carpaints = new List<_Carpaint>
            {
                new _Carpaint { name = "white", material = new Material(), spoilers = new Material(), chrom = new Material(), carbon = new Material() },
                new _Carpaint { name = "red", price = 400, material = new Material(), spoilers = new Material(), chrom = new Material(), carbon = new Material() },
            }
        };
    }

    static GameObject Wheel(string name)
    {
        GameObject wheel = Inactive(name);
        itemsParamters item = wheel.AddComponent<itemsParamters>();
        item.name = name;
        item.price = 200;
        wheel.AddComponent<WheelPhysics>().wheelRadius = 0.35f;
        return wheel;
    }

    /// <summary>
    /// A button on layer 13 at screen point (x, 0), where the input manager's ray finds it.
    /// </summary>
    static T Button<T>(float x) where T : MenuButton
    {
        GameObject go = new GameObject(typeof(T).Name);
        // Layer 13 is the layer the input manager's ray is cast against.
        go.layer = 13;
        // z 10 puts the button in front of a camera at the origin, and x picks which touch hits
        // it.
        go.transform.position = new Vector3(x, 0, 10);
        // The BoxCollider is what a physics ray can hit.
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    static void Touch(float x, string what)
    {
        // A single finger starting a touch at (x, 0).
        EngineDriver.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, 0), phase = TouchPhase.Began });
        EngineDriver.RunFrame();
        EngineDriver.RunFrame();
        Print(what);
    }

    static void Print(string what)
    {
        // Too expensive is checked first, so when both flags are on it is the one shown.
        string shown = buy.tooExpensive.activeSelf ? "too expensive" : buy.acceptation.activeSelf ? "accept" : "none";
        string owned = string.Empty;
        // Uses the container's enumerator, which yields each car's Parametrs in list order.
        foreach (Parametrs car in CarPrefabsContainer.instance)
            owned += car.possesion ? " " + car.name : string.Empty;
        // Columns are padded to fixed widths (9, 5, 13, 5) so the printed lines line up.
        Console.WriteLine("{0,-9} cash {1,5}  panel: {2,-13} price {3,5}  owned:{4}", what, GameSettings.Cash, shown, buy.price, owned);
    }
}
