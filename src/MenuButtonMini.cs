/*
 * Gives the same mark and unmark behaviour as the other menu button, but its highlight fields are
 * protected, so only subclasses can set the highlight mesh and the mark switch.
 */
using UnityEngine;

/// <summary>
/// Touchable button used for all menu buttons.
/// </summary>
public abstract class MenuButtonMini : Touchable
{
    protected bool remainMarked;

    protected Material activeMaterial;

    protected MeshRenderer activeMesh;

    protected Material normalMaterial;

    protected bool mark = true;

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
        if (!mark)
            return;

        if (activeMesh != null)
            activeMesh.GetComponent<Renderer>().enabled = true;

        Marked = true;
    }

    /// <summary>
    /// Unmark ignores the mark switch, so it clears the flag even when marking is disabled.
    /// </summary>
    public void Unmark()
    {
        if (activeMesh != null)
            activeMesh.GetComponent<Renderer>().enabled = false;

        Marked = false;
    }
}
