using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's shop buttons and the shop's debug switches.
/// </summary>
public class ShopController : SingletonBehaviour<ShopController>
{
    public List<ShopButton> shopButtons = new List<ShopButton>();
    public bool debugMode;
    public bool forcePromotionAll;

    /// <summary>
    /// Debug only: asks for the product's store purchase to be consumed so it can be bought again.
    /// Without a store there is no purchase to consume, so it is only logged; nothing is granted.
    /// </summary>
    public void DebugConsume(string remoteName)
    {
        Debug.Log("Debug consume: " + remoteName);
    }
}
