/*
 * Tracks when a shop button's first active renderer comes into camera view, counts views and
 * clicks per item in PlayerPrefs and reports both to SWRVE_EventsManager. ShopButton calls Update
 * every frame and when disabled; the state machine reports a view only on a change from not
 * visible to visible. The renderer is chosen once, at construction.
 */
using UnityEngine;

public class VisibilityCheck
{
    /// <summary>
    /// Starts as BEGINING_VISABLE, the first enum value, so the first Update either reports a view
    /// or moves to END_VISABLE.
    /// </summary>
    VisibilityCheckState state;
    private ShopButton objectToCheck;
    Renderer renderer;


    public VisibilityCheck(ShopButton objectToCheck)
    {
        this.objectToCheck = objectToCheck;
        this.renderer = TraceDown(null).GetComponent<Renderer>();
    }

    public bool isVisiable
    {
        get
        {
            return renderer.isVisible;
        }
    }

    public GameObject TraceDown(GameObject root = null)
    {
        if (!root)
        {
            root = objectToCheck.gameObject;
        }

        // The search is depth-first. An active child's whole subtree is searched before the next
        // sibling, inactive children are skipped, and the root's children are searched even if the
        // root itself is inactive.
        if (root.GetComponent<Renderer>() && root.activeSelf)
        {
            return root;
        }

        if (root.transform.childCount > 0)
        {
            for(int j = 0; j < root.transform.childCount; j++)
            {
                GameObject child = root.transform.GetChild(j).gameObject;
                if (child.GetComponent<Renderer>() && child.activeSelf)
                {
                    return child;
                }
                if (child.activeSelf)
                {
                    GameObject result = TraceDown(child);
                    if (result)
                    {
                        return result;
                    }
                }
            }
        }

        return null;
    }

    public void OnEndVisable()
    {
    }
    public void OnBeginingVisable()
    {
        // The keys join a fixed prefix with remoteName, so each product keeps its own view and
        // click totals.
        int showCounter = PlayerPrefs.GetInt("showItemCount" + objectToCheck.shopItem.remoteName, 0) + 1;
        PlayerPrefs.SetInt("showItemCount" + objectToCheck.shopItem.remoteName, showCounter);
        SingletonBehaviour<SWRVE_EventsManager>.instance.ItemViewedInStore(objectToCheck.shopItem.remoteName);
    }

    enum VisibilityCheckState
    {
        BEGINING_VISABLE, VISABLE, END_VISABLE
    }

    public void OnClick()
    {
        int clickCounter = PlayerPrefs.GetInt("showItemClicked" + objectToCheck.shopItem.remoteName, 0) + 1;
        PlayerPrefs.SetInt("showItemClicked" + objectToCheck.shopItem.remoteName, clickCounter);
        SingletonBehaviour<SWRVE_EventsManager>.instance.StartPurchase(objectToCheck.shopItem.remoteName);
    }

    public void Update()
    {
        switch (state)
        {
            case VisibilityCheckState.VISABLE:
                if (!isVisiable)
                {
                    state = VisibilityCheckState.END_VISABLE;
                    OnEndVisable();
                }
                break;
            case VisibilityCheckState.END_VISABLE:
                // Regaining visibility only moves to BEGINING_VISABLE; the view is reported on the
                // next call if the item is still visible, so a one-call flicker is not counted.
                if (isVisiable)
                {
                    state = VisibilityCheckState.BEGINING_VISABLE;
                }

                break;
            case VisibilityCheckState.BEGINING_VISABLE:
                {
                    if (!isVisiable)
                    {
                        state = VisibilityCheckState.END_VISABLE;
                    }
                    else
                    {
                        state = VisibilityCheckState.VISABLE;
                        OnBeginingVisable();
                    }
                    break;
                }
        }
    }
}
