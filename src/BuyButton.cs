/*
 * A touch calls buyIt on the linked Buy object without setting anything first.
 */
using UnityEngine;

public class BuyButton : MenuButton {
	
	public Buy Parent;
	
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
