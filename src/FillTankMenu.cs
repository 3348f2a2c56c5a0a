using UnityEngine;

/// <summary>
/// The gas-out window; timeCount counts down to the next free gas.
/// </summary>
public class FillTankMenu : MonoBehaviour
{
    public TimeCount timeCount;
}
