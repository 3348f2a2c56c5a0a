using UnityEngine;

/// <summary>
/// Achievements by id, each saved once reached: 0 every car owned, 16 a spoiler bought.
/// </summary>
public static class Achievements
{
    public const int count = 17;

    /// <summary>
    /// How many are reached, as ReLoadProgress last read them.
    /// </summary>
    public static int reached;

    public static void checkAndSet(int id)
    {
        if (PlayerPrefs.GetInt("Achievement" + id, 0) == 1)
            return;
        PlayerPrefs.SetInt("Achievement" + id, 1);
        PlayerPrefs.Save();
    }

    public static void ReLoadProgress()
    {
        reached = 0;
        for (int i = 0; i < count; i++)
        {
            if (PlayerPrefs.GetInt("Achievement" + i, 0) == 1)
                reached++;
        }
    }
}
