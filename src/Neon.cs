/*
 * Shop entry of one neon: name, price, ownership, material.
 */
using UnityEngine;

[System.Serializable]
public class Neon {
    public string name;
    public int price;
    public bool posession;
    public Material material;
}
