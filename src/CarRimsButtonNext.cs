/*
 * Rims selector button. OnTouch steps MainMenu_CarControler to the next or previous rim and shows
 * the name from the wheel prefab's itemsParamters. If that rim is not owned, it fills the buy
 * panel with the rim index and price before calling checkAndSet. updateName reverts to the last
 * valid rim and shows its name.
 */
using UnityEngine;

public class CarRimsButtonNext : ItemMenuButton {
    public SelectorTypeButton selectorTypeButton;
	// Use this for initialization
	void Awake() {
		
	}
	
	// Use this for initialization
	public void Start () {

	}

    public override void updateName()
    {
        
        // The returned rim index points into WheelsContainer.instance.Wheels.
        int i = MainMenu_CarControler.instance.lastValidRims();
        name.GetComponent<TextMesh>().text = WheelsContainer.instance.Wheels[i].GetComponent<itemsParamters>().name;

    }

    public override void OnTouch()
    {
        
        buyPanel.GetComponent<Buy>().itemType = itemTypes.Rims;
        buyPanel.GetComponent<Buy>().OnHide();
        int i;
        if (selectorTypeButton == SelectorTypeButton.NEXT_LOOP)
        {
            i = MainMenu_CarControler.instance.nextLoopRim();
        }
        else
        {
            i = MainMenu_CarControler.instance.previousLoopRim();
        }
        name.GetComponent<TextMesh>().text = WheelsContainer.instance.Wheels[i].GetComponent<itemsParamters>().name;
        name.GetComponent<TextMesh>().text = WheelsContainer.instance.Wheels[i].GetComponent<itemsParamters>().name;

        if (!WheelsContainer.instance.Wheels[i].GetComponent<itemsParamters>().possesion)
        {
            buyPanel.GetComponent<Buy>().currentCarId = MainMenu_CarControler.instance.currentCar;
            // Rims are bought by their index in WheelsContainer.instance.Wheels, which buyIt
            // passes to WheelsContainer.buyAndSave.
            buyPanel.GetComponent<Buy>().materialId = i;
            buyPanel.GetComponent<Buy>().price = WheelsContainer.instance.Wheels[i].GetComponent<itemsParamters>().price;
            buyPanel.GetComponent<Buy>().checkAndSet();
        }
    }
}
