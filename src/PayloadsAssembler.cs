using System.Collections.Generic;

public static class PayloadsAssembler
{
    /// <summary>
    /// The payload dictionary of the inspector's list; a later entry with the same key wins.
    /// </summary>
    public static Dictionary<string, string> From_Array(PayloadsType[] payloads)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (PayloadsType p in payloads)
        {
            result[p.key] = p.value;
        }
        return result;
    }
}
