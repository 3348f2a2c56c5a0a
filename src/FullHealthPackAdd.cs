using UnityEngine;

/// <summary>
/// The full health pack: fills health up to the health ability's cap.
/// </summary>
public class FullHealthPackAdd : MonoBehaviour {
    public static FullHealthPackAdd instance;

    void Awake()
    {
        instance = this;
    }

    public void addFullHealthPack()
    {
        GameSettings.health = GameSettings.abilities[0].currentVal();
        GameSettings.Save();
    }
}
