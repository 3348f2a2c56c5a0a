using UnityEngine;

/// <summary>
/// The in-game tutorial, shown at the start of a level and hidden when a window opens.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public void InitTutorial()
    {
        ShowHide(true);
    }

    public void ShowHide(bool show)
    {
        gameObject.SetActive(show);
    }
}
