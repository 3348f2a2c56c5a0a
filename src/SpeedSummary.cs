/*
 * Fills the last and top speed texts from GameSettings on Start. When showGreatnes is set, it
 * hides every great object and then shows only the one indexed by GameSettings.lastStars.
 */
using UnityEngine;

public class SpeedSummary : MonoBehaviour
{
    public VelocityText lastSpeed;
    public VelocityText topSpeed;
    public bool showGreatnes;
    public GameObject[] great;
    public StarsInMenu stars;
    // Use this for initialization
    void Start()
    {
        UpdateLeaderBoardsText();
    }

    public void UpdateLeaderBoardsText()
    {
        Debug.Log("SPEEEEEED IS: GameSettings.speed");
        if (showGreatnes)
        {
            foreach (GameObject o in great)
            {
                o.SetActive(false);
            }
        }
            
        if( showGreatnes)
            great[GameSettings.lastStars].SetActive(true);
        lastSpeed.speed = GameSettings.speed;
        lastSpeed.updateText();
        topSpeed.speed = GameSettings.speedRecord;
        topSpeed.updateText();
    }
}
