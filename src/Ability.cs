using UnityEngine;

/// <summary>
/// An upgradable ability: values[level] is its value, price[level] what that level costs.
/// The level is saved in PlayerPrefs.
/// </summary>
public class Ability
{
    public string name;
    public int[] values;
    public int[] price;

    public Ability(string name, int[] values, int[] price)
    {
        this.name = name;
        this.values = values;
        this.price = price;
    }

    public int level
    {
        get { return PlayerPrefs.GetInt("AbilityLevel" + name, 0); }
    }

    public bool isMax()
    {
        return level >= values.Length - 1;
    }

    public void getNext()
    {
        PlayerPrefs.SetInt("AbilityLevel" + name, level + 1);
        PlayerPrefs.Save();
    }

    public int currentVal()
    {
        return values[level];
    }

    public string stringA()
    {
        return "now: " + currentVal();
    }

    public string stringB()
    {
        return isMax() ? "max" : "next: " + values[level + 1];
    }
}
