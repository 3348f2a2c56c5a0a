/*
 * Spawns one wheel instance per anchor under the car and rebuilds them when the chosen wheel set
 * changes. wheelSet indexes WheelsContainer.instance.Wheels, and the loop methods only change that
 * index. Update notices the index differs from _currentWheelSet, or that refresh is set, then
 * destroys the old wheels and instantiates new ones. TurnOnWidmo swaps every wheel for
 * WheelsContainer.instance.phantomWheel at once, and TurnOffWidmo sets refresh so the next Update
 * restores the chosen set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttachWheels : MonoBehaviour {



    /// <summary>
    /// Anchor order matters: the first two get front-wheel settings, and entries 1 and 3 are
    /// mirrored on X.
    /// </summary>
    public Transform[] wheelAnchors;
    public int wheelSet = 0;
    /// <summary>
    /// Set by TurnOffWidmo to force a rebuild in Update even though the set index did not change.
    /// </summary>
    bool refresh = false;

    public float frontWheelScale = 1;
    public float WheelScale = 1;

    /// <summary>
    /// Starts at -1 so the first Update always differs from wheelSet and spawns wheels.
    /// </summary>
    private int _currentWheelSet = -1;
    /// <summary>
    /// Wheel instances owned by this car; they are destroyed and the list is cleared before each
    /// respawn.
    /// </summary>
    private  List<GameObject> _wheelObjects = new List<GameObject>();

    public int setPreviousLoop(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            // Each step moves back one with wrap-around: with 5 sets and times = 2, index 1 goes
            // to 0 and then to 4.
            wheelSet = (WheelsContainer.instance.Wheels.Count + (wheelSet - 1)) % WheelsContainer.instance.Wheels.Count;
        }
        return wheelSet;
    }


    public int setLoop(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            wheelSet = (wheelSet + 1) % WheelsContainer.instance.Wheels.Count;
        }
        return wheelSet;
    }


    public int setFromIndex(int index = 1)
    {
        // Only the index changes; the wheels are rebuilt on the next Update.
        wheelSet = index % WheelsContainer.instance.Wheels.Count;
        
        return wheelSet;
    }

    public int setValid()
    {
        while (!WheelsContainer.instance.Wheels[wheelSet].GetComponent<itemsParamters>().possesion)
        {
            wheelSet = (wheelSet - 1) % WheelsContainer.instance.Wheels.Count;
            
        }
        return wheelSet;
    }

    public  void TurnOnWidmo()
    {
        // Clearing refresh stops a pending restore from replacing the phantom wheels on the next
        // Update; a changed wheelSet still triggers a rebuild.
        refresh = false;

        if (_wheelObjects.Count > 0)
        {
            foreach (var wheelObject in _wheelObjects)
            {
                Destroy(wheelObject);
            }
            _wheelObjects.Clear();
        }

        int loop = 0;
        foreach (Transform t in wheelAnchors)
        {
            GameObject spawnedWheel =
                        Instantiate(WheelsContainer.instance.phantomWheel, t.position, t.rotation) as GameObject;
            spawnedWheel.transform.parent = transform;
            _wheelObjects.Add(spawnedWheel);
            // Scale and physics radius are multiplied together so the contact radius matches the
            // visual size.
            spawnedWheel.transform.localScale *= WheelScale;
            spawnedWheel.GetComponent<WheelPhysics>().wheelRadius *= WheelScale;
            // Negating X mirrors the wheel: a scale of (1,1,1) becomes (-1,1,1).
            if (loop == 1 || loop == 3)
            {
                spawnedWheel.transform.localScale = Vector3.right * spawnedWheel.transform.localScale.x * -1 +
                                              Vector3.up * spawnedWheel.transform.localScale.y +
                                              Vector3.forward * spawnedWheel.transform.localScale.z;
            }
            if (loop < 2) //przednie kola
            {
                // Front wheels also get frontWheelScale and softer suspension (40 and 4) than the
                // rear wheels (52.5 and 5).
                spawnedWheel.transform.localScale *= frontWheelScale;
                spawnedWheel.GetComponent<WheelPhysics>().wheelRadius *= frontWheelScale;
                spawnedWheel.GetComponent<WheelPhysics>().springStrength = 40;
                spawnedWheel.GetComponent<WheelPhysics>().damping = 4;
            }

            else //tylne kola
            {
                spawnedWheel.GetComponent<WheelPhysics>().springStrength = 52.5f;
                spawnedWheel.GetComponent<WheelPhysics>().damping = 5;
            }
            loop++;

        }

    }

    public  void TurnOffWidmo()
    {

        refresh = true;

    }

    void Update()
    {

        // Rebuilds only on request or when the index moved, so the wheels are not recreated every
        // frame.
        if ((refresh) || (wheelSet != _currentWheelSet))
        {
            refresh = false;
            // Normalises the index before use, so 7 with 5 sets becomes 2, and writes it back so
            // the next frame's comparison matches.
            _currentWheelSet = wheelSet % WheelsContainer.instance.Wheels.Count;
            wheelSet = _currentWheelSet;
            if (_wheelObjects.Count > 0)
            {
                foreach (var wheelObject in _wheelObjects)
                {
                    Destroy(wheelObject);
                }
                _wheelObjects.Clear();
            }

            int loop = 0;
            foreach (Transform t in wheelAnchors)
            {
                GameObject spawnedWheel =
                            Instantiate(WheelsContainer.instance.Wheels[wheelSet], t.position, t.rotation) as GameObject;
                spawnedWheel.transform.parent = transform;
                _wheelObjects.Add(spawnedWheel);
                spawnedWheel.transform.localScale *= WheelScale;
                spawnedWheel.GetComponent<WheelPhysics>().wheelRadius *= WheelScale;
                if (loop == 1 || loop == 3)
                {
                    spawnedWheel.transform.localScale = Vector3.right * spawnedWheel.transform.localScale.x * -1 +
                                                  Vector3.up * spawnedWheel.transform.localScale.y +
                                                  Vector3.forward * spawnedWheel.transform.localScale.z;
                }
                if (loop < 2) //przednie kola
                {
                    spawnedWheel.transform.localScale *= frontWheelScale;
                    spawnedWheel.GetComponent<WheelPhysics>().wheelRadius *= frontWheelScale;
                    spawnedWheel.GetComponent<WheelPhysics>().springStrength = 40;
                    spawnedWheel.GetComponent<WheelPhysics>().damping = 4;
                }

                else //tylne kola
                {
                    spawnedWheel.GetComponent<WheelPhysics>().springStrength = 52.5f;
                    spawnedWheel.GetComponent<WheelPhysics>().damping = 5;
                }
                loop++;

            }
        }
    }
}
