/*
 * Keeps a neon underglow object following the car each frame and chooses which neon material
 * paints a set of renderers. The neon's X/Z offset is captured once in Start, and Update reapplies
 * it with the height neonY, yaw-only rotation and a scale that grows with the car's height.
 * OnEnable sets neonY and the sibling AttachShadow's shadowY depending on whether the main menu is
 * open. The selection methods move materialId through NeonsContainer.instance.Neons, call
 * updateMaterial and return the new index.
 */
using System;
using UnityEngine;

public class AttachNeon : MonoBehaviour {

	public Transform neon;
    /// <summary>
    /// Captured in Start; only X and Z are reused, because Y is replaced by neonY every frame.
    /// </summary>
    private Vector3 _neonLocalPosition;
  
    /// <summary>
    /// OnEnable overwrites this with -0.03 in the main menu or 0.05 elsewhere, so the inspector
    /// value does not survive enabling.
    /// </summary>
    public float neonY;

	public GameObject[] objectsToPaint;

    public int carIndex;
    /// <summary>
    /// Index into NeonsContainer.instance.Neons of the material currently applied.
    /// </summary>
    int materialId = 0;
    /// <summary>
    /// Added to the car's world Y to give the uniform scale; at Y = 0.2 the neon is scaled to 5.2
    /// on every axis.
    /// </summary>
    public float neonScale = 5;

    // Use this for initialization
	void Start () {
        _neonLocalPosition = neon.localPosition;
	}

    void OnEnable()
    {
        // Needs an AttachShadow on the same object, since both heights are written here together.
        if (LevelsManager.IsInMainMenu)
        {
            GetComponent<AttachNeon>().neonY = -0.03f;
            GetComponent<AttachShadow>().shadowY = -0.04f;

        }
        else
        {
            GetComponent<AttachShadow>().shadowY = 0.04f;
            GetComponent<AttachNeon>().neonY = 0.05f;
        }
    }

    void Update()
    {
        neon.localPosition = _neonLocalPosition.x * Vector3.right + _neonLocalPosition.z * Vector3.forward + Vector3.up * neonY;
        // Only the car's yaw is copied, so the neon stays flat when the car pitches or rolls.
        neon.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        neon.localScale = (transform.position.y + neonScale) * Vector3.one;
    }

    public int setValid()
    {
        while (!NeonsContainer.instance.Neons[materialId].posession)
        {
            materialId = (materialId - 1) % NeonsContainer.instance.Neons.Count;
        }
        updateMaterial();
        return materialId;
    }

    public int setNext(int times = 1)
    {
        materialId = (materialId + 1) % NeonsContainer.instance.Neons.Count;
        updateMaterial();
        return materialId;
    }

    public int setPrevious()
    {
        // Adding Count keeps the result non-negative: with 4 neons, index 0 gives (4 + -1) % 4 =
        // 3.
        materialId = (NeonsContainer.instance.Neons.Count + (materialId - 1)) % NeonsContainer.instance.Neons.Count;
        updateMaterial();
        return materialId;
    }


    public int setLoop()
    {
        materialId = (materialId + 1) % NeonsContainer.instance.Neons.Count;
        updateMaterial();
        return materialId;
    }

    void updateMaterial()
    {
        for (int i = 0; i < objectsToPaint.Length; i++)
        {
            objectsToPaint[i].GetComponent<Renderer>().material =
                NeonsContainer.instance.Neons[materialId].material;
        }

    }

    public int setFromIndex(int _materialId)
    {
        // Indices at or past the end fall back to 0 before being applied.
        if (_materialId >= NeonsContainer.instance.Neons.Count)
            _materialId =0;
        materialId = _materialId;
        updateMaterial();
        return materialId;
    }
}
