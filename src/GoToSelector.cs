/*
 * On touch, refreshes the selector's name, shows OtherMenu, hides Parent and, with timeCompress
 * set, slows the menu car. The base OnTouch runs only when SWRVE_name is set, with that name as
 * the extra value.
 */
using UnityEngine;

public class GoToSelector : MenuButtonSWRVE {
	
	public GameObject OtherMenu;
	public GameObject Parent;
	
 
	public GameObject selector;
	
	public bool timeCompress;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	public void Start () {
	    
	}
	public string SWRVE_name=string.Empty;
	public override void OnTouch()	
	{
		
		selector.GetComponent<ItemMenuButton>().updateName();
		OtherMenu.SetActive(true);
		Parent.SetActive(false);
		
		if(timeCompress){
			MainMenu_CarControler.instance.slowCar();
		}
		if(SWRVE_name!=string.Empty){
			
			SWRVE_NamedEvent="garage.customize";
			
			extraValue=SWRVE_name;
			base.OnTouch();
			
		}
	}
}
