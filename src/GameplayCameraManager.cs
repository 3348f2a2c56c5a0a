using UnityEngine;

/// <summary>
/// The gameplay camera; pause is set while the game is paused.
/// </summary>
public class GameplayCameraManager : MonoBehaviour
{
    public static GameplayCameraManager instance;
    public bool pause;

    void Awake()
    {
        instance = this;
    }
}
