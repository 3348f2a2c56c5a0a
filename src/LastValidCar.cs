/*
 * Button that hides the buy panel, reverts the controller to the last valid car, shows
 * `OtherMenu`, and hides `Parent` when one is assigned.
 */
using UnityEngine;

public class LastValidCar : MenuButton {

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
        MainMenu_CarControler.instance.lastValidCar();
        OtherMenu.SetActive(true);
        // `Parent` is optional here, unlike in the other last-valid buttons.
        if (Parent)
        {
            Parent.SetActive(false);
        }
    }
}
