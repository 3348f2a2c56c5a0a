using System;

/// <summary>
/// An extra shown with a shop item, set in the inspector.
/// </summary>
[Serializable]
public class ShopItemAddon
{
}
