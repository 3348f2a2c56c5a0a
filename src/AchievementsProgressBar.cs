using UnityEngine;

/// <summary>
/// A bar whose x scale is the share of achievements reached.
/// </summary>
public class AchievementsProgressBar : MonoBehaviour
{
    public void UpdateProgressBar()
    {
        Vector3 scale = transform.localScale;
        scale.x = (float)Achievements.reached / Achievements.count;
        transform.localScale = scale;
    }
}
