/*
 * Button that hides the buy panel, reverts to the last valid car paint, then shows `OtherMenu` and
 * hides `Parent`. Both objects must be assigned.
 */
using UnityEngine;

public class LastValidCarpaint : MenuButton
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
        MainMenu_CarControler.instance.lastValidCarpaint();
        OtherMenu.SetActive(true);
        Parent.SetActive(false);
    }
}
