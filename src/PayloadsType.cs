using System;

/// <summary>
/// One key and value of an event payload, as set in the inspector's list.
/// </summary>
[Serializable]
public class PayloadsType
{
    public string key;
    public string value;
}
