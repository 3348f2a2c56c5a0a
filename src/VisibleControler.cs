using UnityEngine;

public class VisibleControler : MonoBehaviour {
	public int CameraIndex;

	void Awake () {
		// Show(0) follows each menu camera change and reaches this object while it is inactive, so
		// it can show itself again.
		_Menu_LeveL_EventDispatcher.ShowHandler += Show;
	}

	void OnDestroy () {
		_Menu_LeveL_EventDispatcher.ShowHandler -= Show;
	}

	void Show (int id) {
		Update ();
	}

	// Update is called once per frame
	void Update () {
		// Looks up the camera manager every frame while active; once inactive, only Show checks again.
		if (Camera.main.GetComponent<MainMenuCameraManager>().current_MenuCamera_id == CameraIndex) {
			this.gameObject.SetActive (true);
		} else {
			this.gameObject.SetActive(false);
		}
	}
}
