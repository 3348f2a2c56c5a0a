// Stand-in for the Unity engine: a component that can be enabled and disabled.
namespace UnityEngine;

public class Behaviour : Component
{
    bool enabledField = true;

    /// <summary>Sends OnEnable/OnDisable to a script on an active object when it changes.</summary>
    public bool enabled
    {
        get { return enabledField; }
        set
        {
            enabledField = value;
            if (this is MonoBehaviour b && gameObject is not null) Scene.Refresh(b);
        }
    }
}
