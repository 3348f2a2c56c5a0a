/*
 * Base class for touch receivers. The position overloads forward to the parameterless OnTouch and
 * OnHold, so a subclass can override either form; only OnTouch must be implemented.
 */
using UnityEngine;

public abstract class Touchable : MonoBehaviour
{

	[HideInInspector] public bool Locked;

	public virtual void OnTouchEnd() { }

	public virtual void OnTouch(Vector3 position)
	{
		OnTouch();
	}

    public virtual void OnHold() { }

    public virtual void OnHold(Vector3 position)
    {
        OnHold();
    }


    public abstract void OnTouch();

}
