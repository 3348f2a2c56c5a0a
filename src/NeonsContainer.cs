using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The neons every car can take; neon 0 is always owned.
/// </summary>
public class NeonsContainer : MonoBehaviour {
    public static NeonsContainer instance;
    public List<Neon> Neons;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < Neons.Count; i++)
        {
            Neons[i].posession = i == 0 || PlayerPrefs.GetInt("NeonPossesion" + i, 0) == 1;
        }
    }

    public void buyAndSave(int i)
    {
        Neons[i].posession = true;
        PlayerPrefs.SetInt("NeonPossesion" + i, 1);
    }
}
