/*
 * Fades a renderer's _TintColor alpha in or out every frame, depending on ON, by stepping _scale a
 * tenth of deltaTime at a time. setON and setOFF only change the direction.
 */
using UnityEngine;

public class FadeItem : MonoBehaviour {
	private float _scale = 0;
	public float delay;
	public float minSize;
	public bool ON = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (ON)
			popUp ();
		else
			popDown();
	}
	public void popUp() {
		if (_scale < 0.01f + delay) {
			_scale += Time.deltaTime/10;
		}
        
        // With a non-negative delay the alpha always settles at 0.01, because the cap applies
        // after the step.
        _scale = _scale > 0.01f ? 0.01f : _scale;


        gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, _scale));
    }
	public void popDown() {
		// There is no lower clamp here, so with a positive delay the alpha keeps falling to
		// roughly -delay.
		if (_scale > 0-delay) {
			_scale -= Time.deltaTime/10;
		}
		gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, _scale));
	}
	public void setON (){
		ON = true;
	}
	public void setOFF(){
		ON = false;
	}
}
