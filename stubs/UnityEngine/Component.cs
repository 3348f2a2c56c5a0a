// Stand-in for the Unity engine: the base of everything attached to a GameObject.
using System;

namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

    public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
}
