/*
 * Keeps only the first instance of this object alive across scene loads. Any later instance
 * destroys itself in `Awake`.
 */
using UnityEngine;

public class KeepSWRVEOnLoad : MonoBehaviour
{
    private static bool objectCreated = false;
    void Awake()
    {
        if (!objectCreated)
        {
            objectCreated = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
