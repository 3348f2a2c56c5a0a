/*
 * Keeps the garage's car prefabs behind one static instance. On Awake it marks each car owned or
 * not from PlayerPrefs. Callers index or enumerate the cars as their Parametrs, and buyAndSave
 * marks the car at prefabId as owned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The garage's car prefabs; prefabId is the car shown. The first car is always owned.
/// </summary>
public class CarPrefabsContainer : MonoBehaviour, IEnumerable<Parametrs> {
    public static CarPrefabsContainer instance;
    public List<GameObject> cars;
    public int prefabId;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < cars.Count; i++)
        {
            // Car 0 is owned whatever is saved; any other car needs its CarPossesion key set to 1.
            this[i].possesion = i == 0 || PlayerPrefs.GetInt("CarPossesion" + i, 0) == 1;
        }
    }

    public Parametrs this[int i]
    {
        get { return cars[i].GetComponent<Parametrs>(); }
    }

    public void buyAndSave()
    {
        this[prefabId].possesion = true;
        PlayerPrefs.SetInt("CarPossesion" + prefabId, 1);
    }

    public IEnumerator<Parametrs> GetEnumerator()
    {
        foreach (GameObject car in cars)
        {
            yield return car.GetComponent<Parametrs>();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
