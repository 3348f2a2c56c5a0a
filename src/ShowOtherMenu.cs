/*
 * A touch activates OtherMenu and then deactivates Parent.
 */
using UnityEngine;

public class ShowOtherMenu : MenuButton {
	GameObject character;
	public GameObject OtherMenu;
	public GameObject Parent;
	void Awake(){
		
	}
	public void Start(){
		
	}
	
	public override void OnTouch () {
		OtherMenu.SetActive (true);
		Parent.SetActive (false);

		
	}

}
