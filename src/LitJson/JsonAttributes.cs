namespace LitJson
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Exclude Property or Field {[JsonIgnore]. <br />
    /// [Doesn't work with inheritance! use JsonIgnoreMember instead], <br />
    /// use {JsonIgnoreMember("variable?")} instead}?"
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnore : System.Attribute
    {
        /// <summary>
        /// With no argument, the member is ignored in both directions.
        /// </summary>
        public JsonIgnore()
        {
            this.Usage = JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing;
        }

        /// <summary>
        /// Ignore when to?
        /// </summary>
        public JsonIgnore(JsonIgnoreWhen usage)
        {
            // Flags can be combined or used alone. For example, Serializing alone still lets the
            // value be read back from JSON.
            this.Usage = usage;
        }

        /// <summary>
        /// Ignore when to?
        /// </summary>
        public JsonIgnoreWhen Usage { get; private set; }
    }

    /// <summary>
    /// Similar to '[JsonIgnore]' but works in a hierarchy.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class JsonIgnoreMember : System.Attribute
    {
        /// <summary>
        /// Exclude variable/property by specified name.
        /// </summary>
        public JsonIgnoreMember(params string[] members) : this(members as ICollection<string>) { }


        /// <summary>
        /// Exclude variable/property by specified name.
        /// </summary>
        public JsonIgnoreMember(ICollection<string> members)
        {
            // Duplicate names collapse into one entry. Calling the params form with no names
            // leaves an empty set.
            Members = new HashSet<string>(members);
        }

        /// <summary>
        /// Inner excluded member's list.
        /// </summary>
        public HashSet<string> Members { get; private set; }
    }

    /// <summary>
    /// Use to include (private) variables (not the accessors).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonInclude : System.Attribute
    {

    }

    /// <summary>
    /// Replace the name of variable/property with specified name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonAlias : System.Attribute
    {
        /// <summary>
        /// Use '[JsonIgnore]' to skip this variable instead.
        /// </summary>
        /// <param name="aliasName">New name</param>
        /// <param name="acceptOriginalName">Accept original names too (by default it accepts only newest?)</param>
        public JsonAlias(string aliasName, bool acceptOriginalName = false)
        {
            // The alias is stored as given, without checking it.
            this.Alias = aliasName;
            this.AcceptOriginal = acceptOriginalName;
        }

        /// <summary>
        /// New variable name.
        /// </summary>
        public string Alias { get; private set; }

        /// <summary>
        /// When true, the original member name is accepted alongside the alias. It defaults to
        /// false.
        /// </summary>
        public bool AcceptOriginal { get; private set; }
    }
}
