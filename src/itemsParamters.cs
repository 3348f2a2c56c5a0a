using UnityEngine;

/// <summary>
/// Per-item ownership, display name and price read by the menu buttons; possesion gates the buy
/// panel.
/// </summary>
public class itemsParamters : MonoBehaviour {
    public bool possesion = false;
    public string name = "noname";
    public int price = 1000;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
