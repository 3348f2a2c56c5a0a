/*
 * When the linked panel's ability can still level up, a touch loads the shared Buy object with the
 * ability type, the index and the next-level price, buys it, and redraws the panel.
 */
using UnityEngine;

public class BuyAbillity : MenuButton {
	
	public AbillityPanel _abillityPanel;
	
	public Buy Parent;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	public void Start () {
	    
	}
	
	public override void OnTouch()	
	{
		
		if (!_abillityPanel.isNext())
			return;
		Ability a = GameSettings.abilities[_abillityPanel.index];
		Parent.itemType = itemTypes.Ability;
		Parent.itemId = _abillityPanel.index;
		Parent.price = a.price[a.level + 1];
		Parent.buyIt();
		
		_abillityPanel.UpdatePanel();
	}
}
