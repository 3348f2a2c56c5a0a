using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the tests' scenes as Unity's editor would hold them: objects whose public fields are set,
/// then frames run by the engine stand-in's driver.
/// </summary>
public static class TestScene
{
    /// <summary>
    /// An empty scene with nothing saved; the game's static lists are emptied as a new start has them.
    /// </summary>
    public static void Reset(string scene = "main_menu")
    {
        EngineDriver.Reset();
        PlayerPrefs.DeleteAll();
        LevelsManager.Levels_Endless.Clear();
        LevelsManager.Levels_Career.Clear();
        LevelsManager.Levels_Multiplayer.Clear();
        LevelsManager.last_level = null;
        LevelsManager.CurrentMode = LevelMode.Endless;
        Application.LoadLevel(scene);
    }

    /// <summary>
    /// A new active object carrying T; Awake and OnEnable have run when it returns.
    /// </summary>
    public static T Add<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// An inactive object, for components whose Awake needs their fields: set them, then SetActive(true).
    /// </summary>
    public static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The scene's input manager with its camera at the origin, looking into the screen.
    /// </summary>
    public static KleszczInputManager InputManager()
    {
        GameObject go = new GameObject("Manager");
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        return go.AddComponent<KleszczInputManager>();
    }

    /// <summary>
    /// A touchable of type T at screen point (x, y): a unit BoxCollider on layer 13, left inactive
    /// so its fields can be set first.
    /// </summary>
    public static T Button<T>(float x, float y) where T : Component
    {
        GameObject go = Inactive(typeof(T).Name);
        go.layer = 13;
        go.transform.position = new Vector3(x, y, 10);
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A finger put down at (x, y) for one frame, read by KleszczInputManager through Input.touches.
    /// </summary>
    public static void Touch(float x, float y)
    {
        EngineDriver.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, y), phase = TouchPhase.Began });
        EngineDriver.RunFrame();
    }

    /// <summary>
    /// A TextMesh on its own object, for the labels that scripts write to.
    /// </summary>
    public static TextMesh Text(string name = "text")
    {
        return Add<TextMesh>(name);
    }

    /// <summary>
    /// The buy panel with its graphics and price labels, started.
    /// </summary>
    public static Buy BuyPanel()
    {
        GameObject go = Inactive("buy");
        Buy buy = go.AddComponent<Buy>();
        buy.panel = new GameObject("panel");
        buy.tooExpensive = new GameObject("tooExpensive");
        buy.acceptation = new GameObject("acceptation");
        buy.priceEX_textmesh = Text().gameObject;
        buy.priceACC_textmesh = Text().gameObject;
        go.SetActive(true);
        return buy;
    }
}
