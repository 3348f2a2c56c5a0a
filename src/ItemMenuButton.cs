/*
 * Abstract menu button; updateName does nothing unless a subclass overrides it.
 */
using UnityEngine;

public abstract class ItemMenuButton : MenuButton {
	public GameObject buyPanel;
 
	public GameObject name;

	public virtual void updateName(){
	}
	 
	 
}
