using UnityEngine;

/// <summary>
/// Shop entry and stats of a car prefab; possesion is loaded by CarPrefabsContainer.
/// </summary>
public class Parametrs : MonoBehaviour {
    public string name;
    public int price;
    public bool possesion;
    public int agility;
    public int damageResistance;
    public int handling;
    /// <summary>
    /// The car's index in the garage lists (paints, saved choices).
    /// </summary>
    public int menuId;
    public int prefabId;
}
