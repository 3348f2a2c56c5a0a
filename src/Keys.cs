using UnityEngine;

/// <summary>
/// The save-me keys the player owns.
/// </summary>
public static class Keys
{
    public static int Count()
    {
        return PlayerPrefs.GetInt("Keys", 0);
    }
}
