using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paints of every car, one list per car menuId; paint 0 of each car is always owned.
/// </summary>
public class CarpaintsContainers : MonoBehaviour {
    public static CarpaintsContainers instance;
    public List<_CarpaintsContainer> _CarpaintsContainers;
    /// <summary>
    /// Phantom look of a car not yet chosen.
    /// </summary>
    public Material widmo;
    public Material window;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < _CarpaintsContainers.Count; i++)
        {
            for (int j = 0; j < _CarpaintsContainers[i]._Carpaints.Count; j++)
            {
                _CarpaintsContainers[i]._Carpaints[j].posession = j == 0 || PlayerPrefs.GetInt("CarpaintPossesion" + i + " " + j, 0) == 1;
            }
        }
    }

    public void buyAndSave(int carId, int paintId)
    {
        _CarpaintsContainers[carId]._Carpaints[paintId].posession = true;
        PlayerPrefs.SetInt("CarpaintPossesion" + carId + " " + paintId, 1);
    }
}
