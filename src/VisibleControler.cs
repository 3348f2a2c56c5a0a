using UnityEngine;

public class VisibleControler : MonoBehaviour {
	public int CameraIndex;
	// Update is called once per frame
	void Update () {
		// Looks up the camera manager every frame. Once inactive, this component no longer
		// updates, so it cannot re-show itself.
		if (Camera.main.GetComponent<MainMenuCameraManager>().current_MenuCamera_id == CameraIndex) {
			this.gameObject.SetActive (true);
		} else {
			this.gameObject.SetActive(false);
		}
	}
}
