using UnityEngine;

public class VelocityUnitText : MonoBehaviour {
    // Use this for initialization
    void Start () {
        updateText();
	}

	public void updateText()
    {
        // Set only once in Start; a later unit change needs an explicit call.
        GetComponent<TextMesh>().text =  GameSettings.UnitString();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
