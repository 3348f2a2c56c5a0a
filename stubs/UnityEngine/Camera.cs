// Stand-in for the Unity engine: a camera that casts straight rays into the screen.
namespace UnityEngine;

public class Camera : Behaviour
{
    /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
    public static Camera main
    {
        get
        {
            foreach (GameObject go in Scene.objects)
                if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled)
                    return c;
            return null;
        }
    }

    /// <summary>A ray along +z from the camera's position moved by the screen point's x and y.</summary>
    public Ray ScreenPointToRay(Vector3 position)
    {
        Vector3 p = transform.position;
        return new Ray(new Vector3(p.x + position.x, p.y + position.y, p.z), Vector3.forward);
    }
}
