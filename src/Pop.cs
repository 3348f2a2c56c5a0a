/*
 * Scales the object toward full size or down to minSize every frame at speed units per second,
 * depending on ON. delay lets _scale run past 1 or below 0 before it settles, and popDown
 * deactivates the object once _scale reaches -delay.
 */
using UnityEngine;

public class Pop : MonoBehaviour {
	public float _scale = 0;
	public float delay;
	public float minSize;
	public bool animate = true;
	public float speed = 5;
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
		if (_scale < 1 + delay) {
			_scale += Time.deltaTime*speed;
			// For example, with delay 0.5 and speed 5 the scale reaches 1 after 0.2 s, and _scale
			// keeps rising to 1.5 during another 0.1 s.
			gameObject.transform.localScale = Vector3.one * Mathf.Clamp (_scale, 0,1);
		}
		if (_scale >= 1 + delay) {
			gameObject.SetActive(true);
		}
	}
	public void popDown() {
		if (_scale > 0-delay) {
			_scale -= Time.deltaTime*speed;
			gameObject.transform.localScale = Vector3.one * Mathf.Clamp (_scale, minSize, 1);
		}
		if(_scale <= 0-delay){
			// An inactive object gets no Update calls, so setON alone cannot bring it back; the
			// object has to be re-enabled.
			gameObject.SetActive(false);
		}
	}
	public void setON (){
		ON = true;
	}
	public void setOFF(){
		gameObject.transform.localScale = Vector3.one * Mathf.Clamp (_scale, minSize, 1);
		ON = false;
	}
}
