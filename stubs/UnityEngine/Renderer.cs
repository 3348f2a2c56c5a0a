// Stand-in for the Unity engine: what draws an object; here it only holds its material and switch.
namespace UnityEngine;

public class Renderer : Component
{
    Material materialField;

    public bool enabled { get; set; } = true;

    /// <summary>Unity gives every renderer a material; one is made here when none was set.</summary>
    public Material material
    {
        get { return materialField ??= new Material(); }
        set { materialField = value; }
    }

    /// <summary>Nothing is culled: a renderer is seen while it is enabled on an active object.</summary>
    public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
}

public class MeshRenderer : Renderer { }
