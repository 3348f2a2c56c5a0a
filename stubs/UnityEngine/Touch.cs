// Stand-in for the Unity engine: one finger on the screen and its phase.
namespace UnityEngine;

public struct Touch
{
    public int fingerId { get; set; }
    public Vector2 position { get; set; }
    public TouchPhase phase { get; set; }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
