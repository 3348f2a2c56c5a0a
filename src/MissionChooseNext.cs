/*
 * Left or right arrow of the mission picker. A touch steps the MissionPanel that assigns mpParent
 * in its own Awake.
 */
using UnityEngine;

public class MissionChooseNext : MenuButton {
    public bool IamRightButton = false;

    [HideInInspector]
    public MissionPanel mpParent;

    public override void OnTouch()
    {
        if (IamRightButton)
        {
            mpParent.OnNextRight();
        }
        else
        {
            mpParent.OnNextLeft();
        }
    }
}
