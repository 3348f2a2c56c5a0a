// Stand-in for the Unity engine: the base of game scripts, which get Unity's messages and run coroutines.
using System;
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    /// <summary>Awake sent; OnEnable sent and not yet matched by OnDisable; Start sent.</summary>
    [NonSerialized] internal bool awoken, onEnabled, started;

    /// <summary>Runs the routine up to its first yield now; the rest runs as the frames go by.</summary>
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (!gameObject.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        var c = new Coroutine(this, routine);
        Scene.coroutines.Add(c);
        c.Resume();
        return c;
    }

    public void StopAllCoroutines() { Scene.StopCoroutines(this); }
}
