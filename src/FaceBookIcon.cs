/*
 * Shows one state of an icon: the icon, three loading bars, nothing, or a crash marker. Each case
 * of SetStatus hides every part first and then turns on its own parts, so the listed states never
 * mix. Start applies the status set in the inspector.
 */
using UnityEngine;

public class FaceBookIcon : MonoBehaviour {
	
	public FaceBookIconBehaviourType status;
	public GameObject FbIcon;
	public FaceBookLoadingBar loading0;
	public FaceBookLoadingBar loading1;
	public FaceBookLoadingBar loading2;
	public GameObject crash;
	
	public void SetStatus(FaceBookIconBehaviourType _status){
		status=_status;
		switch(_status){
		case FaceBookIconBehaviourType.FACEBOOK_ICON:
			HideAll();
			FbIcon.SetActive(true);
			break;
		case FaceBookIconBehaviourType.LOADING:
			HideAll();
			loading0.gameObject.SetActive(true);
			loading1.gameObject.SetActive(true);
			loading2.gameObject.SetActive(true);
			break;
		case FaceBookIconBehaviourType.HIDE:
			HideAll();
			break;
		case FaceBookIconBehaviourType.CRASH:
			HideAll();
			crash.SetActive(true);
			break;
		}
	}
	
	void HideAll(){
		crash.SetActive(false);
		FbIcon.SetActive(false);
		loading0.gameObject.SetActive(false);
		loading1.gameObject.SetActive(false);
		loading2.gameObject.SetActive(false);
	}
	
	void Start () {
		SetStatus(status);
	}
}
