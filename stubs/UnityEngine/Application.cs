// Stand-in for the Unity engine: scenes by name; loading one drops what was not kept with DontDestroyOnLoad.
using System.Collections.Generic;

namespace UnityEngine;

public static class Application
{
    /// <summary>The scene names loaded so far; a name's index is its level number.</summary>
    static readonly List<string> levels = new List<string>();

    public static string loadedLevelName { get; private set; } = "";
    public static int loadedLevel { get; private set; }

    public static void LoadLevel(string name)
    {
        if (!levels.Contains(name)) levels.Add(name);
        Load(name, levels.IndexOf(name));
    }

    /// <summary>An index no name was loaded under reloads the current scene.</summary>
    public static void LoadLevel(int index)
    {
        if (index >= 0 && index < levels.Count) Load(levels[index], index);
        else Load(loadedLevelName, loadedLevel);
    }

    static void Load(string name, int index)
    {
        foreach (GameObject go in Scene.objects.ToArray())
            if (go.transform.parent is null && !go.kept) Scene.Destroy(go);
        loadedLevelName = name;
        loadedLevel = index;
        Time.timeSinceLevelLoad = 0f;
        foreach (MonoBehaviour b in Scene.Behaviours())
            if (b.onEnabled && !b.destroyed) Scene.Send(b, "OnLevelWasLoaded", index);
    }

    internal static void Reset()
    {
        levels.Clear();
        loadedLevelName = "";
        loadedLevel = 0;
    }
}
