using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wheel prefabs (itemsParamters and WheelPhysics on each) every car can take; wheel 0 is always
/// owned.
/// </summary>
public class WheelsContainer : MonoBehaviour {
    public static WheelsContainer instance;
    public List<GameObject> Wheels;
    public GameObject phantomWheel;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < Wheels.Count; i++)
        {
            Wheels[i].GetComponent<itemsParamters>().possesion = i == 0 || PlayerPrefs.GetInt("RimsPossesion" + i, 0) == 1;
        }
    }

    public void buyAndSave(int i)
    {
        Wheels[i].GetComponent<itemsParamters>().possesion = true;
        PlayerPrefs.SetInt("RimsPossesion" + i, 1);
    }
}
