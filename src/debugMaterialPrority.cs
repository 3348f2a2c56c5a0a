using UnityEngine;

public class debugMaterialPrority : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Logs the render queue of this object's material at start.
		Debug.Log("miaterial priority"+gameObject.GetComponent<Renderer>().material.renderQueue);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
