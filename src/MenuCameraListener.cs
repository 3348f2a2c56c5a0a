/*
 * Ties a GameObject's visibility to a menu camera id. Awake takes the id from a MenuCamera on the
 * object or its nearest ancestor and subscribes to the static dispatcher. Each Show(0) then keeps
 * the object active only while the camera manager's current id matches, and OnDestroy removes the
 * handlers.
 */
using UnityEngine;

public class MenuCameraListener : MonoBehaviour {
    public int id = 0;

    public bool enable = true;

    protected void GetIdFromCamera()
    {
        if (GetComponent<MenuCamera>())
        {
            id = GetComponent<MenuCamera>().id;
        }
        else
        {
            Transform parent = this.transform;

            // Walks up through the ancestors; if none has a MenuCamera, id keeps its inspector
            // value.
            while(parent.parent)
            {
                parent = parent.parent;
                if (parent.GetComponent<MenuCamera>())
                {
                    id = parent.GetComponent<MenuCamera>().id;
                    return;
                }
            }
        }
    }

    void Show(int _id)
    {
        // Only event id 0 is handled; any other id leaves the object as it is.
        if (_id == 0)
        {
            if (SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id == id)
            {
                // A match still respects enable, so a listener with enable false stays hidden even
                // on its own camera.
                gameObject.SetActive(enable);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    void Hide(int _id)
    {
        
    }

    public void AddToDispatcher()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler += Show;
        _Menu_LeveL_EventDispatcher.HideHandler += Hide;
    }

    void Awake()
    {
        GetIdFromCamera();
        // Subscribing in Awake rather than OnEnable keeps the handler registered while the object
        // is inactive, so a later Show(0) can reactivate it.
        AddToDispatcher();

        Show(0);
    }

    void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= Show;
        _Menu_LeveL_EventDispatcher.HideHandler -= Hide;
    }

}
