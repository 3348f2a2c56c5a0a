/*
 * Back button for the abilities menu: on touch it hides the buy panel, clears its lock flag and
 * tells MainMenuControler to go back.
 */
using UnityEngine;

public class backAbillities : MenuButton {

    GameObject character;
    public GameObject OtherMenu;
    public GameObject Parent;

    public GameObject buyPanel;

    void Awake()
    {
    }

    // Use this for initialization
    public void Start()
    {
    }


    public override void OnTouch()
    {
        buyPanel.GetComponent<Buy>().OnHide();
        buyPanel.GetComponent<Buy>().locked = false;
        MainMenuControler.instance.Back();
    }
}
