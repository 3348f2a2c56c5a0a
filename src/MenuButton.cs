/*
 * Shows or hides a highlight renderer to reflect a marked state on an abstract touchable menu
 * button. Start hides the highlight, then runs the Init hook for subclasses. Mark and Unmark
 * toggle that renderer together with the Marked flag.
 */
using UnityEngine;

/// <summary>
/// Touchable button used for all menu buttons.
/// </summary>
public abstract class MenuButton : Touchable
{    
    [HideInInspector]
    public bool remainMarked;

    [HideInInspector]
    public Material activeMaterial;

    [HideInInspector]
    public MeshRenderer activeMesh;

    [HideInInspector]
    public Material normalMaterial;

    [HideInInspector]
    public bool mark = true;

    [HideInInspector]
    public bool Marked { get; set; }

    void Start()
    {
        if (activeMesh != null)
            activeMesh.GetComponent<Renderer>().enabled = false;
        Init();
    }

    protected virtual void Init()
    { }

    public void Mark()
    {
        // When mark is false, Mark leaves both the highlight and Marked unchanged.
        if (!mark)
            return;

        if (activeMesh != null)
            activeMesh.GetComponent<Renderer>().enabled = true;

        Marked = true;
    }

    public void Unmark()
    {
        if (activeMesh != null)
            activeMesh.GetComponent<Renderer>().enabled = false;

        Marked = false;
    }
}
