using UnityEngine;

/// <summary>
/// One paint of a car: the body material and the ones for its spoilers, chrome and carbon parts.
/// </summary>
[System.Serializable]
public class _Carpaint {
    public string name;
    public int price;
    public bool posession;
    public Material material;
    public Material spoilers;
    public Material chrom;
    public Material carbon;
}
