/*
 * A touch calls buyIt on the linked Buy object without changing its item fields.
 */
using UnityEngine;

public class BuyPackes : MenuButton {
	
	public Buy Parent;
	
	public itemTypes  type;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	public void Start () {
	    
	}
	
	public override void OnTouch()	
	{
		

		Parent.buyIt();

	
	}
}
