using UnityEngine;

/// <summary>
/// The player's run: its score, nitro, top speed, stars and cash earned.
/// </summary>
public class PlayerManager : SingletonBehaviour<PlayerManager>
{
    public static FloatContainter Score = new FloatContainter();
    public Nitro Nitro = new Nitro();
    public float speed;
    public int stars;
    public int cashEarned;

    /// <summary>
    /// Stores the run's results into the saved settings; the speed record only grows.
    /// </summary>
    public void Save()
    {
        GameSettings.score = (int)Score.value;
        GameSettings.speed = speed;
        if (speed > GameSettings.speedRecord)
        {
            GameSettings.speedRecord = speed;
        }
        Level.SaveStars(stars);
        GameSettings.CashErnedForNewScore = cashEarned;
        GameSettings.Cash += cashEarned;
        GameSettings.totalGames++;
        GameSettings.Save();
    }
}
