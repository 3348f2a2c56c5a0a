using UnityEngine;

/// <summary>
/// The player's saved state; every value reads and writes PlayerPrefs, so a new start finds what
/// was saved. Cash, health, nitro and shield raise _Menu_LeveL_EventDispatcher.Update with the ids
/// their texts listen on.
/// </summary>
public static class GameSettings
{
    /// <summary>
    /// [0] health cap, [1] nitro cap, [2] shield cap; level 0 is free.
    /// </summary>
    public static Ability[] abilities =
    {
        new Ability("Health", new[] { 3, 4, 5, 6, 7 }, new[] { 0, 500, 1000, 2000, 4000 }),
        new Ability("Nitro", new[] { 1, 2, 3, 4, 5 }, new[] { 0, 500, 1000, 2000, 4000 }),
        new Ability("Shield", new[] { 1, 2, 3, 4, 5 }, new[] { 0, 500, 1000, 2000, 4000 }),
    };

    /// <summary>
    /// Keys that reset() puts back to their defaults.
    /// </summary>
    static readonly string[] gameKeys =
    {
        "Cash", "health", "nitro", "shield", "gas", "score", "speed", "speedRecord",
        "lastStars", "Stars_BestScore", "CashErnedForNewScore"
    };

    static GameSettings()
    {
        Number_of_sessions++;
    }

    public static int Cash
    {
        get { return PlayerPrefs.GetInt("Cash", 1000); }
        set { PlayerPrefs.SetInt("Cash", value); _Menu_LeveL_EventDispatcher.Update(7); }
    }

    public static int health
    {
        get { return PlayerPrefs.GetInt("health", 3); }
        set { PlayerPrefs.SetInt("health", value); _Menu_LeveL_EventDispatcher.Update(1); }
    }

    public static int nitro
    {
        get { return PlayerPrefs.GetInt("nitro", 0); }
        set { PlayerPrefs.SetInt("nitro", value); _Menu_LeveL_EventDispatcher.Update(3); }
    }

    public static int shield
    {
        get { return PlayerPrefs.GetInt("shield", 0); }
        set { PlayerPrefs.SetInt("shield", value); _Menu_LeveL_EventDispatcher.Update(8); }
    }

    public static int gas
    {
        get { return PlayerPrefs.GetInt("gas", 1); }
        set { PlayerPrefs.SetInt("gas", value); }
    }

    public static int score
    {
        get { return PlayerPrefs.GetInt("score", 0); }
        set { PlayerPrefs.SetInt("score", value); }
    }

    /// <summary>
    /// Speeds are kept in km/h.
    /// </summary>
    public static float speed
    {
        get { return PlayerPrefs.GetFloat("speed", 0); }
        set { PlayerPrefs.SetFloat("speed", value); }
    }

    public static float speedRecord
    {
        get { return PlayerPrefs.GetFloat("speedRecord", 0); }
        set { PlayerPrefs.SetFloat("speedRecord", value); }
    }

    public static int lastStars
    {
        get { return PlayerPrefs.GetInt("lastStars", 0); }
        set { PlayerPrefs.SetInt("lastStars", value); }
    }

    /// <summary>
    /// Keeps the best run: a lower value leaves it as it is.
    /// </summary>
    public static int Stars_BestScore
    {
        get { return PlayerPrefs.GetInt("Stars_BestScore", 0); }
        set { PlayerPrefs.SetInt("Stars_BestScore", System.Math.Max(value, Stars_BestScore)); }
    }

    public static int CashErnedForNewScore
    {
        get { return PlayerPrefs.GetInt("CashErnedForNewScore", 0); }
        set { PlayerPrefs.SetInt("CashErnedForNewScore", value); }
    }

    public static int totalGames
    {
        get { return PlayerPrefs.GetInt("totalGames", 0); }
        set { PlayerPrefs.SetInt("totalGames", value); }
    }

    /// <summary>
    /// App starts, counted once per run when the settings are first read.
    /// </summary>
    public static int Number_of_sessions
    {
        get { return PlayerPrefs.GetInt("Number_of_sessions", 0); }
        set { PlayerPrefs.SetInt("Number_of_sessions", value); }
    }

    public static bool summary
    {
        get { return PlayerPrefs.GetInt("summary", 0) == 1; }
        set { PlayerPrefs.SetInt("summary", value ? 1 : 0); }
    }

    public static bool IsKM
    {
        get { return PlayerPrefs.GetInt("IsKM", 1) == 1; }
        set { PlayerPrefs.SetInt("IsKM", value ? 1 : 0); }
    }

    public static void saveScore()
    {
        PlayerPrefs.Save();
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static void SaveIsKM()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A speed in km/h, in the unit IsKM picks.
    /// </summary>
    public static float returnSpeedInUnits(float speed)
    {
        return IsKM ? speed : speed * 0.621371f;
    }

    public static string UnitString()
    {
        return IsKM ? "km/h" : "mph";
    }

    public static void SetOneFreeGas()
    {
        gas++;
        Save();
    }

    /// <summary>
    /// Puts cash, packs, scores and ability levels back to their defaults.
    /// </summary>
    public static void reset()
    {
        foreach (string key in gameKeys)
            PlayerPrefs.DeleteKey(key);
        foreach (Ability a in abilities)
            PlayerPrefs.DeleteKey("AbilityLevel" + a.name);
        Save();
        _Menu_LeveL_EventDispatcher.Update(1);
        _Menu_LeveL_EventDispatcher.Update(3);
        _Menu_LeveL_EventDispatcher.Update(7);
        _Menu_LeveL_EventDispatcher.Update(8);
    }
}
