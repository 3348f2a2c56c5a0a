/*
 * Shows the speed converted by GameSettings.returnSpeedInUnits, followed by the unit string when
 * unit is set. It refreshes every frame, so a changed speed appears at once.
 */
using UnityEngine;

public class VelocityText : MonoBehaviour
{
    public float speed;
	public bool unit = false;
    // Use this for initialization
    void Start()
    {
        updateText();
    }
    public void updateText()
    {
        if (unit)
        {
            // The cast truncates toward zero, so 87.9 shows as 87.
            GetComponent<TextMesh>().text = "" + (int) GameSettings.returnSpeedInUnits (speed) +" "+ GameSettings.UnitString();
		} else {
            GetComponent<TextMesh>().text = "" + (int) GameSettings.returnSpeedInUnits (speed);
		}
    }
    // Update is called once per frame
    void Update()
    {
        updateText();
    }
}
