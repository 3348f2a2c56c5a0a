using UnityEngine;

/// <summary>
/// Lock shown over level id while that level, once chosen, is still locked.
/// </summary>
public class LockerLevel : MonoBehaviour
{
    public int id;
    public GameObject lockObject;

    /// <summary>
    /// Invoked by LevelChooser with the chosen level and whether it is open.
    /// </summary>
    public static System.Action<int, bool> lockers;

    void Awake()
    {
        lockers += OnLevelChosen;
    }

    void OnDestroy()
    {
        lockers -= OnLevelChosen;
    }

    void OnLevelChosen(int id, bool open)
    {
        if (this.id == id)
        {
            lockObject.SetActive(!open);
        }
    }
}
