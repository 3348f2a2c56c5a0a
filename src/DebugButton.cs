/*
 * With type RESET, a touch resets GameSettings, clears summary, and reloads the menu car's
 * settings for car 0.
 */
using UnityEngine;

public class DebugButton : MenuButton {
	

	public DebutButtonAction type;
	void Awake(){
		
	}
	public enum DebutButtonAction{
		RESET,
		
	}
	// Use this for initialization
	public void Start () {
	    
	}
	
	public override void OnTouch()	
	{
		
		switch(type){
		case DebutButtonAction.RESET:{
			GameSettings.reset();
			GameSettings.summary=false;

			MainMenu_CarControler.instance.GetSettingsForCar(0);
			
			break;
		}
			
		}
	}
}
