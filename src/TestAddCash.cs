/*
 * A touch adds val to GameSettings.Cash and then saves the score.
 */
using UnityEngine;

public class TestAddCash : MenuButton {
	
	public GameObject Parent;
	
	public int val;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	public void Start () {
	    
	}
	
	public override void OnTouch()	
	{
		GameSettings.Cash+=val;
		GameSettings.saveScore();
	}
}
