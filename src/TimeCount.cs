using UnityEngine;

/// <summary>
/// Counts timeToEnd (real seconds, so it goes on while the game is paused) down to 0 while run is set, then sets finished.
/// </summary>
public class TimeCount : MonoBehaviour
{
    public float timeToEnd;
    public bool run;
    public bool finished;

    void Update()
    {
        if (!run)
            return;

        timeToEnd -= Time.unscaledDeltaTime;
        if (timeToEnd <= 0)
        {
            timeToEnd = 0;
            run = false;
            finished = true;
        }
    }
}
