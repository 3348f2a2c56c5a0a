using UnityEngine;

/// <summary>
/// Lives on the main camera and holds the id of the menu view shown.
/// </summary>
public class MainMenuCameraManager : SingletonBehaviour<MainMenuCameraManager>
{
    public int current_MenuCamera_id;
}
