namespace LitJson
{
    using System;

    /// <summary>
    /// When a member marked [JsonIgnore] is skipped; the flags can be combined.
    /// </summary>
    [Flags]
    public enum JsonIgnoreWhen
    {
        Serializing = 1,
        Deserializing = 2
    }
}
