// Stand-in for the Unity engine: the live objects of the scene and the sending of Unity's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

internal static class Scene
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
    internal static int frame;
    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    /// <summary>The scripts of the live objects, as a copy that callees may change the scene under.</summary>
    internal static List<MonoBehaviour> Behaviours()
    {
        var list = new List<MonoBehaviour>();
        foreach (GameObject go in objects)
            foreach (Component c in go.components)
                if (c is MonoBehaviour b) list.Add(b);
        return list;
    }

    /// <summary>
    /// Calls the script's own method of that name (any access, the most derived one) if it has one.
    /// </summary>
    internal static void Send(MonoBehaviour b, string message, params object[] args)
    {
        Type type = b.GetType();
        if (!messages.TryGetValue((type, message), out MethodInfo m))
        {
            Type[] signature = Array.ConvertAll(args, a => a.GetType());
            for (Type t = type; m is null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, signature, null);
            messages[(type, message)] = m;
        }
        m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    internal static void Refresh(GameObject go)
    {
        if (go.destroyed) return;
        foreach (Component c in go.components.ToArray())
            if (c is MonoBehaviour b) Refresh(b);
        foreach (Transform child in go.transform.children.ToArray())
            Refresh(child.gameObject);
    }

    /// <summary>Brings a script in line with its object's state: Awake once active, then OnEnable or OnDisable.</summary>
    internal static void Refresh(MonoBehaviour b)
    {
        GameObject go = b.gameObject;
        if (b.destroyed || go.destroying) return;
        if (!b.awoken && go.activeInHierarchy)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.destroyed || go.destroying) return;
        }
        bool on = b.awoken && b.enabled && go.activeInHierarchy;
        if (on && !b.onEnabled)
        {
            b.onEnabled = true;
            Send(b, "OnEnable");
        }
        else if (!on && b.onEnabled)
        {
            b.onEnabled = false;
            Send(b, "OnDisable");
        }
        if (!go.activeInHierarchy) StopCoroutines(b);
    }

    internal static void StopCoroutines(MonoBehaviour b)
    {
        foreach (Coroutine c in coroutines.ToArray())
            if (c.owner == b)
            {
                c.done = true;
                coroutines.Remove(c);
            }
    }

    /// <summary>
    /// A GameObject goes with its children: OnDisable to enabled scripts, then OnDestroy to awoken
    /// ones, then it leaves the scene and compares equal to null.
    /// </summary>
    internal static void Destroy(GameObject go)
    {
        if (go is null || go.destroyed || go.destroying) return;
        var all = new List<GameObject>();
        Collect(go, all);
        var scripts = new List<MonoBehaviour>();
        foreach (GameObject g in all)
            foreach (Component part in g.components)
                if (part is MonoBehaviour b) scripts.Add(b);
        foreach (MonoBehaviour b in scripts)
        {
            if (b.onEnabled)
            {
                b.onEnabled = false;
                Send(b, "OnDisable");
            }
            StopCoroutines(b);
        }
        foreach (MonoBehaviour b in scripts)
            if (b.awoken) Send(b, "OnDestroy");
        go.transform.parentField?.children.Remove(go.transform);
        foreach (GameObject g in all)
        {
            g.destroyed = true;
            foreach (Component part in g.components) part.destroyed = true;
            objects.Remove(g);
        }
    }

    static void Collect(GameObject go, List<GameObject> all)
    {
        go.destroying = true;
        all.Add(go);
        foreach (Transform child in go.transform.children)
            Collect(child.gameObject, all);
    }
}
