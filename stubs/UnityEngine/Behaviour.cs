// Stand-in for the Unity engine: a component that Unity can switch on and off; here it stays on.
namespace UnityEngine;

public class Behaviour : Component
{
    /// <summary>No script is switched off on its own here, so every Behaviour stays enabled.</summary>
    public bool enabled { get; } = true;
}
