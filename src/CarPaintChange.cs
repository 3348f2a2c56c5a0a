/*
 * Applies a car's paint to its renderers. carIndex comes from the car's Parametrs.menuId in Awake
 * and selects a paint list in CarpaintsContainers.instance, and materialId picks a paint inside
 * it. Each paint supplies four materials, one for each renderer group, and the window always gets
 * the shared window material. TurnOnWidmo covers every group and the window with the shared widmo
 * material, and TurnOfWidmo reapplies the selected paint.
 */
using UnityEngine;

public class CarPaintChange : MonoBehaviour {

	public GameObject[] objectsToPaint_main;
	public GameObject[] objectsToPaint_spoilers;
	public GameObject[] objectsToPaint_chrom;
	public GameObject[] objectsToPaint_carbon;
    public GameObject window;
    public int carIndex;
	/// <summary>
	/// Index into the car's paint list; the set methods change it and then call updateMaterial.
	/// </summary>
	int materialId = 0;

    void Awake()
    {
        // Overwrites the inspector value so carIndex always matches the car's menuId; a Parametrs
        // component is required.
        carIndex = GetComponent<Parametrs>().menuId;
    }

    /// <summary>
    /// Walks materialId downward until it reaches a paint marked as owned, then applies it and
    /// returns the index.
    /// </summary>
    public int setValid()
    {
        while (!CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints[materialId].posession)
        {
            materialId = (materialId - 1) % CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count;
        }
        updateMaterial();
        return materialId;

    }


    public int setNext(int times = 1) {

        // Wraps after the last paint: with 6 paints, index 5 becomes 0.
        materialId = (materialId + 1) % CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count;
        updateMaterial();
        return materialId;
    }

    public int setPrevious() {
        // Adding Count keeps the result non-negative: from 0 it wraps to the last paint.
        materialId = (CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count + (materialId - 1)) % CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count;
        updateMaterial();
        return materialId;
    }

    public int setPreviousLoop()
    {
        // Computes the same result as setPrevious, e.g. 0 becomes 5 with 6 paints.
        materialId = (CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count + (materialId - 1)) % CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count;
        updateMaterial();
        return materialId;
    }




    public int setLoop() {
        materialId = (materialId + 1) % CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count;
        updateMaterial();
        return materialId;
    }

    /// <summary>
    /// materialId is left untouched, so TurnOfWidmo can restore the exact paint afterwards.
    /// </summary>
    public void TurnOnWidmo()
    {
        for (int i = 0; i < objectsToPaint_main.Length; i++)
        {
            objectsToPaint_main[i].GetComponent<Renderer>().material =
                   CarpaintsContainers.instance.widmo;
        }

        for (int i = 0; i < objectsToPaint_spoilers.Length; i++)
        {
            objectsToPaint_spoilers[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance.widmo;
        }

        for (int i = 0; i < objectsToPaint_chrom.Length; i++)
        {
            objectsToPaint_chrom[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance.widmo;
        }

        for (int i = 0; i < objectsToPaint_carbon.Length; i++)
        {
            objectsToPaint_carbon[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance.widmo;
        }
        window.GetComponent<Renderer>().material =
                 CarpaintsContainers.instance.widmo;
    }

    public void TurnOfWidmo()
    {
        updateMaterial();
    }

    /// <summary>
    /// Each group takes its own material from the selected paint, so the chrom objects get that
    /// paint's chrom material.
    /// </summary>
    void updateMaterial()
    {
        for (int i = 0; i < objectsToPaint_main.Length; i++)
        {
            objectsToPaint_main[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints[materialId].material;
        }

        for (int i = 0; i < objectsToPaint_spoilers.Length; i++)
        {
            objectsToPaint_spoilers[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints[materialId].spoilers;
        }

        for (int i = 0; i < objectsToPaint_chrom.Length; i++)
        {
            objectsToPaint_chrom[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints[materialId].chrom;
        }

        for (int i = 0; i < objectsToPaint_carbon.Length; i++)
        {
            objectsToPaint_carbon[i].GetComponent<Renderer>().material =
                CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints[materialId].carbon;
        }
        // The window material is shared across paints rather than taken from the selected one.
        window.GetComponent<Renderer>().material =
                CarpaintsContainers.instance.window;

    }

    public int setFromIndex(int _materialId)
    {
        // Indices at or past the end fall back to 0.
        if (_materialId >= CarpaintsContainers.instance._CarpaintsContainers[carIndex]._Carpaints.Count)
            _materialId = 0;
        materialId = _materialId;
        updateMaterial();
        return materialId;
    }
}
