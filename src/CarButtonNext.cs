/*
 * Handles the car next/previous button. It puts the buy panel into car mode, moves
 * MainMenu_CarControler to the next or previous car and, if that car is not owned, fills the panel
 * with its index and price. checkAndSet then shows either the confirmation view or the
 * too-expensive view.
 */
using UnityEngine;

public class CarButtonNext : ItemMenuButton {

    public SelectorTypeButton selectorTypeButton;

	void Awake() {
		
	}
	
	// Use this for initialization
	public void Start () {

	}

    public override void updateName()
    {
    }

    public override void OnTouch()
    {
        Debug.Log("TouchedKLOK");

        buyPanel.GetComponent<Buy>().itemType = itemTypes.Car;
        buyPanel.GetComponent<Buy>().OnHide();
        int index;
        if (selectorTypeButton == SelectorTypeButton.NEXT_LOOP)
        {
            index = MainMenu_CarControler.instance.nextLoopCar();
        }
        else
        {
            index = MainMenu_CarControler.instance.previousLoopCar();
        }


        // Owned cars leave the panel hidden; only unowned cars open it.
        if (!CarPrefabsContainer.instance[index].GetComponent<Parametrs>().possesion)
        {
            // The car index goes into materialId, which Buy.buyIt reads the name from.
            buyPanel.GetComponent<Buy>().materialId = index;
            buyPanel.GetComponent<Buy>().price = CarPrefabsContainer.instance[index].GetComponent<Parametrs>().price;
            buyPanel.GetComponent<Buy>().checkAndSet();
        }
    }
}
