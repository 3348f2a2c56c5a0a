/*
 * Menu button whose OnTouch override has an empty body.
 */
using UnityEngine;

public class CarPrev : MenuButton {
	
	private GameObject character;
 
	
	void Awake(){
		
	}
	
	// Use this for initialization
	public void Start () {
	    
	}
	
	public override void OnTouch()	
	{
		 
  
	}
}
