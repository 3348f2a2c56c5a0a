/*
 * On touch, toggles GameSettings.IsKM, saves it, and refreshes whichever speed and unit texts are
 * linked. With selfText set, the button's own label is updated at Start and after each toggle.
 */
using UnityEngine;

public class ChangeSpeedUnits : MenuButton {
	
	public VelocityText _velocityText;
	public VelocityUnitText _velocityUnitText;
	public bool selfText;
	// Use this for initialization
	void Start () {
		
		SelfText();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void SelfText()
	{
		if(selfText){
			// The label offers the other unit.
			if(GameSettings.IsKM){
				GetComponent<TextMesh>().text="Miles PH?";
			}else{
				GetComponent<TextMesh>().text="Km PH?";
			}
		}
		
		
	}
	public override void OnTouch()	
	{
		GameSettings.IsKM=!GameSettings.IsKM;
		GameSettings.SaveIsKM();
		SelfText();
		if(_velocityUnitText!=null){
			_velocityUnitText.updateText();
		}
		if(_velocityText!=null){
			_velocityText.updateText();
		}
	}
}
