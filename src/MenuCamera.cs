using UnityEngine;

/// <summary>
/// Marks a menu view; MenuCameraListener objects under it show while its id is the current one.
/// </summary>
public class MenuCamera : MonoBehaviour
{
    public int id;
}
