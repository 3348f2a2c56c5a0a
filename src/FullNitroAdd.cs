using UnityEngine;

/// <summary>
/// The full nitro pack: fills nitro up to the nitro ability's cap.
/// </summary>
public class FullNitroAdd : MonoBehaviour {
    public static FullNitroAdd instance;

    void Awake()
    {
        instance = this;
    }

    public void addFullNitro()
    {
        GameSettings.nitro = GameSettings.abilities[1].currentVal();
        GameSettings.Save();
    }
}
