using UnityEngine;

public class Menu_Event_Listener : MonoBehaviour {
    public int id = 0;

	// Use this for initialization
	void Awake () {
    }

    void OnEnable()
    {
        _Menu_LeveL_EventDispatcher.UpdateHandler += OnUpdateListener;
        // Refresh on enable, since updates sent while the object was disabled were missed.
        OnUpdate();
    }

    void OnDisable()
    {
        _Menu_LeveL_EventDispatcher.UpdateHandler -= OnUpdateListener;
    }

    /// <summary>
    /// Override this instead of Update method
    /// </summary>
    public virtual void OnUpdate()    {

    }

    /// <summary>
    /// Only dispatches with a matching id refresh this listener.
    /// </summary>
    public void OnUpdateListener(int _id)
    {
        if (_id == id)
        {
            OnUpdate();
        }
    }

}
