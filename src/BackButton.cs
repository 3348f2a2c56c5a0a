using UnityEngine;

/// <summary>
/// Returns to backMenu, which GuiManager fills with the previous window when this button shows.
/// </summary>
public class BackButton : MenuButton
{
    public GameObject backMenu;

    void OnEnable()
    {
        SingletonBehaviour<GuiManager>.instance.SetupBackButton(this);
    }

    public override void OnTouch()
    {
        SingletonBehaviour<GuiManager>.instance.Back(backMenu);
    }
}
