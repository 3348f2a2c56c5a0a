/*
 * Pulses the scale between 60% and 100% of its Awake scale about once a second, and offset shifts
 * the phase.
 */
using UnityEngine;

public class FaceBookLoadingBar : MonoBehaviour {
	
	public float offset;
	private Vector3 startScale;
	
	void Awake(){
		startScale=transform.localScale;
	}
	
	void Start () {
	
	}
	
	void Update () {
		transform.localScale=startScale*(0.6f+0.4f*Mathf.Clamp01(Mathf.Sin(offset-6.28f*Time.time)));
	}
}
