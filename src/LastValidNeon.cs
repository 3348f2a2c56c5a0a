/*
 * Button that hides the buy panel, reverts the controller to the last valid neon, then shows
 * `OtherMenu` and hides `Parent`. Both objects must be assigned.
 */
using UnityEngine;

public class LastValidNeon : MenuButton
{

    private GameObject character;
    public GameObject OtherMenu;
    public GameObject Parent;
    public GameObject buyPanel;
    private void Awake()
    {
    }

    public void Start()
    {

    }

    public override void OnTouch()
    {
        buyPanel.GetComponent<Buy>().OnHide();
        MainMenu_CarControler.instance.lastValidNeon();
        OtherMenu.SetActive(true);
        Parent.SetActive(false);
    }
}
