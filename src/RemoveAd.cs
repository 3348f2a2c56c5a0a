using UnityEngine;

public class RemoveAd : MenuButton
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Replaces the base touch handling without calling base.OnTouch.
    /// </summary>
    public override void OnTouch()
    {
        Debug.Log("Alex - OnMouseDown - RemoveAD");
        
    }


}
