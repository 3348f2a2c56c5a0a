/*
 * Button that hides the buy panel, reverts the rear or front spoiler (as chosen by `rear`) to its
 * last valid choice, then shows `OtherMenu` and hides `Parent`.
 */
using UnityEngine;

public class LastValidSpoiler : MenuButton
{

    private GameObject character;
    public GameObject OtherMenu;
    public GameObject Parent;
    public GameObject buyPanel;
    public bool rear = true;
    private void Awake()
    {
    }

    public void Start()
    {

    }

    public override void OnTouch()
    {
        buyPanel.GetComponent<Buy>().OnHide();
        
        if(rear)
        {
            MainMenu_CarControler.instance.LastValidRearSpoiler();
        }
        else
        {
            MainMenu_CarControler.instance.LastValidFrontSpoiler();
        }

        OtherMenu.SetActive(true);
        Parent.SetActive(false);
    }
}
