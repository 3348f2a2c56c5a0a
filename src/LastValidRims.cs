/*
 * Button that first calls `fastCar` on the controller, then hides the buy panel, reverts to the
 * last valid rims, shows `OtherMenu` and hides `Parent`.
 */
using UnityEngine;

public class LastValidRims : MenuButton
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
        MainMenu_CarControler.instance.fastCar();
        buyPanel.GetComponent<Buy>().OnHide();
        MainMenu_CarControler.instance.lastValidRims();
        OtherMenu.SetActive(true);
        Parent.SetActive(false);
    }
}
