/*
 * Paint selector button for the current car. OnTouch steps the paint forward or back through
 * MainMenu_CarControler and shows its name. For a paint that is not owned, it loads the buy panel
 * with the car id, paint index and price. updateName instead reverts to the last valid paint and
 * shows its name.
 */
using UnityEngine;

public class CarPaintButtonNext : ItemMenuButton {

    public SelectorTypeButton selectorTypeButton;

	// Use this for initialization
	void Awake() {
		
	}

	// Use this for initialization
	public void Start () {
		
	}

    public override void updateName()
    {
        
        // The returned paint index is looked up in the current car's paint list to get the name.
        int z = MainMenu_CarControler.instance.lastValidCarpaint();
        name.GetComponent<TextMesh>().text = CarpaintsContainers.instance._CarpaintsContainers[MainMenu_CarControler.instance.currentCar]._Carpaints[z].name;
    }

    public override void OnTouch()
    {
        
        buyPanel.GetComponent<Buy>().itemType = itemTypes.Carpaint;
        buyPanel.GetComponent<Buy>().OnHide();
        int z;
        if (selectorTypeButton == SelectorTypeButton.NEXT_LOOP)
        {
            z = MainMenu_CarControler.instance.nextLoopCarPaint();
        } else
        {
             z = MainMenu_CarControler.instance.previousLoopCarPaint();
        }

        name.GetComponent<TextMesh>().text = CarpaintsContainers.instance._CarpaintsContainers[MainMenu_CarControler.instance.currentCar]._Carpaints[z].name;

        if (!CarpaintsContainers.instance._CarpaintsContainers[MainMenu_CarControler.instance.currentCar]._Carpaints[z].posession)
        {
            // Both the car and the paint index are needed because paints are stored per car in
            // CarpaintsContainers.
            buyPanel.GetComponent<Buy>().currentCarId = MainMenu_CarControler.instance.currentCar;
            buyPanel.GetComponent<Buy>().materialId = z;
            buyPanel.GetComponent<Buy>().price = CarpaintsContainers.instance._CarpaintsContainers[MainMenu_CarControler.instance.currentCar]._Carpaints[z].price;
            buyPanel.GetComponent<Buy>().checkAndSet();
        }
       
    }
}
