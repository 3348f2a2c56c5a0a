/*
 * Swings the object about its up axis, between 40 degrees on either side of its starting rotation,
 * on a sine whose rate is speed; time holds the current 0-to-1 blend.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour {
	
	public float speed;
	public float time;
	private Quaternion StartRotation;
	private Quaternion EndRotation;
	
	void Start () {
		transform.Rotate(Vector3.up,-40f);
		EndRotation=transform.localRotation;
		transform.Rotate(Vector3.up,80f);
		StartRotation=transform.localRotation;
	}
	
	void Update () {
		Rotation();
	}
	
	private void Rotation(){
		time=(Mathf.Sin(Time.time*speed)+1f)/2f;
		transform.localRotation=Quaternion.Lerp(StartRotation,EndRotation,time);
	}
}
