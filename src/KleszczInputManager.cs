/*
 * Turns touches into calls on Touchable objects and into swipe events. Each Update first counts
 * down a timed lock, and while items are locked no input is handled. Began calls OnTouch, Moved
 * and Stationary call OnHold, and Ended calls OnTouchEnd on the object hit by a ray from this
 * object's Camera on layer 13. Finger 0 also records where a swipe starts and ends. At the end of
 * a swipe, the static Swipe delegate gets one direction for each axis whose movement reaches its
 * threshold.
 */
using UnityEngine;

/// <summary>
/// Klasa odbierająca input.
/// </summary>
[AddComponentMenu("Input/Manager")]
public class KleszczInputManager : MonoBehaviour
{
    /// <summary>
    /// When false, FindTouchable returns no hits, so touches, holds and releases reach no object,
    /// but swipes still fire.
    /// </summary>
    public static bool Enable = true;
    /// <summary>
    /// Static, so a lock applies to every manager instance.
    /// </summary>
    private static bool itemsLocked;
    public static bool ItemsLocked
    {
        get { return itemsLocked; }
    }

    /// <summary>
    /// NONE and COUNT are never sent by this class; only the four directions are.
    /// </summary>
    public enum ESwipeDirection { NONE, UP, DOWN, RIGHT, LEFT, COUNT }
    private Vector3 begSwipePosition;
    /// <summary>
    /// Compared against raw screen-position deltas, so the unit is pixels.
    /// </summary>
    public float swipeTreshholdX = 1f;
    public float swipeTreshholdY = 1f;

    private static float itemLockTime;
    private static bool itemLockTimeEnabled;
    public delegate void OnSwipe(ESwipeDirection swipeDirection);
    public static OnSwipe Swipe;

    public static void LockAllItems()
    {
        itemsLocked = true;
    }
    public static void UnlockAllItems()
    {
        itemsLocked = false;
    }
    /// <summary>
    /// Unlocks on its own after sec seconds of Update calls, while a plain LockAllItems lasts until
    /// UnlockAllItems.
    /// </summary>
    public static void LockAllItemForTime(float sec = 0.75f)
    {
        LockAllItems();
        itemLockTimeEnabled = true;
        itemLockTime = sec;
    }

    private static void UpdateTimeLock()
    {
        if (!itemLockTimeEnabled)
            return;

        // Time.deltaTime is scaled time, so with Time.timeScale at 0 a timed lock never runs out.
        itemLockTime -= Time.deltaTime;
        if (itemLockTime <= 0)
        {
            itemLockTime = 0;
            itemLockTimeEnabled = false;
            UnlockAllItems();
        }
    }

    void Start()
    {
    }

    void Update()
    {
        // Runs before the lock check, so an expiring lock lets input through in the same frame.
        UpdateTimeLock();

        // Touches that begin or end during a lock are dropped, including swipe starts and ends.
        if (ItemsLocked)
            return;

        UpdateInput();
    }

    private void UpdateInput()
    {
        foreach (Touch t in Input.touches)
        {
            // Every finger can touch and release objects, but only fingerId 0 starts or ends a swipe.
            if (t.phase == TouchPhase.Began)
            {
                UpdateTouch(t.position);
                if (t.fingerId == 0)
                {
                    UpdateSwipeBegin(t.position);
                }
            }
            else if (t.phase == TouchPhase.Stationary)
            {
                UpdateHold(t.position);
            }
            else if (t.phase == TouchPhase.Moved)
            {
                UpdateHold(t.position);
            }
            else if (t.phase == TouchPhase.Ended)
            {
                UpdateTouchEnd(t.position);
                if (t.fingerId == 0)
                {
                    UpdateSwipeEnd(t.position);
                }
            }
        }
    }

    /// <summary>
    /// Retrieves the touched objected.
    /// </summary>
    /// <param name="position">Position.</param>
    private void UpdateTouch(Vector3 position)
    {
        // ---------- Clasic Touch Input ---------
        position.z = 10;
        Touchable[] touchables = FindTouchable(position);
        foreach (Touchable touchable in touchables)
        {
            if (!touchable.Locked)
            {
                // The Touchable receives the position with z set to 10.
                touchable.OnTouch(position);
                OnItemClicked();
            }
            else
            {
                OnLockedItemClicked();
            }
        }
    }
    private void UpdateTouchEnd(Vector3 position)
    {
        Touchable[] touchables = FindTouchable(position);
        foreach (Touchable touchable in touchables)
        {
            if (!touchable.Locked)
            {
                touchable.OnTouchEnd();
                OnItemClicked();
            }
            else
            {
                OnLockedItemClicked();
            }
        }
    }

    public virtual void OnLockedItemClicked()
    {

    }

    public virtual void OnItemClicked()
    {
    }

    private void UpdateHold(Vector3 position)
    {
        Touchable[] touchables = FindTouchable(position);
        foreach (Touchable touchable in touchables)
        {
            if (!touchable.Locked)
                touchable.OnHold(position);
        }
    }

    private void UpdateSwipeBegin(Vector3 position)
    {
        begSwipePosition = position;
    }

    /// <summary>
    /// The axes are checked independently, so a diagonal swipe can fire two events: start (100,200)
    /// and end (180,130) give deltaX 80 for RIGHT and deltaY -70 for DOWN.
    /// </summary>
    private void UpdateSwipeEnd(Vector3 endSwipePosition)
    {
        float endSwipeX = endSwipePosition.x;
        float endSwipeY = endSwipePosition.y;
        float begSwipeX = begSwipePosition.x;
        float begSwipeY = begSwipePosition.y;

        float deltaX = endSwipeX - begSwipeX;
        float deltaY = endSwipeY - begSwipeY;

        // A movement exactly equal to the threshold counts as a swipe.
        if (Mathf.Abs(deltaX) >= swipeTreshholdX)
        {
            if (deltaX > 0)
            {
                if (Swipe != null)
                    Swipe(ESwipeDirection.RIGHT);
            }
            else
            {
                if (Swipe != null)
                    Swipe(ESwipeDirection.LEFT);


            }
        }
        if (Mathf.Abs(deltaY) >= swipeTreshholdY)
        {
            if (deltaY > 0)
            {
                if (Swipe != null)
                    Swipe(ESwipeDirection.UP);
            }
            else
            {
                if (Swipe != null)
                    Swipe(ESwipeDirection.DOWN);


            }
        }

    }

    private Touchable[] FindTouchable(Vector3 position)
    {
        Touchable touchable = null;
        if (!Enable)
            return new Touchable[0];


        // Tworzymy Ray zaczepiony w kamerze znajdującej się w obiekcie Manager, która przechodzi przez dany punkt pozycji ekranu
        Ray ray = GetComponent<Camera>().ScreenPointToRay(position);

        // Maska warstwy dla Physics.Raycast: tylko warstwa 13 (8192)
        int layerMask = 1 << 13;

        Touchable[] tts = null;
        RaycastHit hit;

        // Only the nearest hit within 150 units on layer 13 counts, so the returned array holds at
        // most one entry.
        if (Physics.Raycast(ray, out hit, 150, layerMask))
        {
            tts = new Touchable[1];
            touchable = hit.transform.gameObject.GetComponent<Touchable>();
            tts[0] = touchable;
        }
        else
        {
            tts = new Touchable[0];
        }

        return tts;
    }


}
