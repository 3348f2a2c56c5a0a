using UnityEngine;

/// <summary>
/// A chest on the road; chests are placed only while crane is set.
/// </summary>
public class ChestBehaviour : MonoBehaviour
{
    public static bool crane;
}
