// Stand-in for the Unity engine: the host's part (not Unity API) that runs frames and feeds touches.
using System.Collections.Generic;

namespace UnityEngine;

public static class EngineDriver
{
    static Touch[] pending = new Touch[0];

    /// <summary>
    /// One frame: time moves on by deltaTime (scaled by Time.timeScale), Start goes once to new
    /// scripts, then Update, OnMouseDown for a began touch of finger 0, coroutines, OnGUI, and the
    /// coroutines waiting for the end of the frame.
    /// </summary>
    public static void RunFrame(float deltaTime = 0.02f)
    {
        Scene.frame++;
        Time.Advance(deltaTime);
        Input.touches = pending;
        pending = new Touch[0];
        foreach (MonoBehaviour b in Scene.Behaviours())
            if (!b.started && b.onEnabled && !b.destroyed)
            {
                b.started = true;
                Scene.Send(b, "Start");
            }
        foreach (MonoBehaviour b in Scene.Behaviours())
            if (b.started && b.onEnabled && !b.destroyed) Scene.Send(b, "Update");
        MouseDown();
        foreach (Coroutine c in Scene.coroutines.ToArray())
            if (!c.done && c.Ready) c.Resume();
        foreach (MonoBehaviour b in Scene.Behaviours())
            if (b.onEnabled && !b.destroyed) Scene.Send(b, "OnGUI");
        foreach (Coroutine c in Scene.coroutines.ToArray())
            if (!c.done && c.endOfFrame)
            {
                c.endOfFrame = false;
                c.Resume();
            }
        Input.touches = new Touch[0];
    }

    static void MouseDown()
    {
        Camera camera = Camera.main;
        foreach (Touch t in Input.touches)
            if (t.fingerId == 0 && t.phase == TouchPhase.Began && camera is not null
                && Physics.Raycast(camera.ScreenPointToRay(t.position), out RaycastHit hit, float.PositiveInfinity, ~0))
                foreach (Component c in hit.collider.gameObject.components.ToArray())
                    if (c is MonoBehaviour b && b.onEnabled && !b.destroyed) Scene.Send(b, "OnMouseDown");
    }

    /// <summary>The touches that Input.touches reports in the next frame.</summary>
    public static void SetTouches(params Touch[] touches) { pending = touches ?? new Touch[0]; }

    /// <summary>
    /// Destroys every object (kept ones too, with OnDisable/OnDestroy), drops coroutines and touches,
    /// and starts time and the scene name afresh. PlayerPrefs stay.
    /// </summary>
    public static void Reset()
    {
        foreach (GameObject go in Scene.objects.ToArray())
            if (go.transform.parent is null) Scene.Destroy(go);
        foreach (GameObject go in Scene.objects.ToArray())
            Scene.Destroy(go);
        Scene.coroutines.Clear();
        Scene.frame = 0;
        pending = new Touch[0];
        Input.touches = new Touch[0];
        Time.Reset();
        Application.Reset();
    }
}
