/*
 * Menu button that steps the neon selection forward for `NEXT_LOOP` and backward otherwise, then
 * shows the chosen neon's name from `NeonsContainer`. If that neon is not owned, it fills the buy
 * panel with car id, material id and price. `updateName` reverts to the last valid neon and shows
 * its name.
 */
using UnityEngine;

public class NeonButtonNext : ItemMenuButton
{
	public SelectorTypeButton selectorTypeButton;
	
	private void Awake()
	{
	}
	
	public void Start()
	{
		
	}
	
	public override void updateName()
	{
		var lastValidNeon = MainMenu_CarControler.instance.lastValidNeon();
		name.GetComponent<TextMesh>().text = NeonsContainer.instance.Neons[lastValidNeon].name;
	}
	
	public override void OnTouch()
	{
		buyPanel.GetComponent<Buy>().itemType = itemTypes.Neon;
		buyPanel.GetComponent<Buy>().OnHide();

		int id;

		#region Select type of button
		if(selectorTypeButton == SelectorTypeButton.NEXT_LOOP)
		{
			id = MainMenu_CarControler.instance.nextLoopNeon();
		}
		else 
		{
			id = MainMenu_CarControler.instance.previousLoopNeon();
		}
		#endregion

		name.GetComponent<TextMesh>().text = NeonsContainer.instance.Neons[id].name;

		if (!NeonsContainer.instance.Neons[id].posession)
		{
			buyPanel.GetComponent<Buy>().currentCarId = MainMenu_CarControler.instance.currentCar;
			// Neons fill `materialId` on the buy panel, where spoilers fill `itemId`.
			buyPanel.GetComponent<Buy>().materialId = id;
			buyPanel.GetComponent<Buy>().price = NeonsContainer.instance.Neons[id].price;
			buyPanel.GetComponent<Buy>().checkAndSet();
		}
	}
}
