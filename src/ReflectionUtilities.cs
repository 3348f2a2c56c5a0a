/*
 * Reads by reflection the current values of all instance fields, public or not, whose declared
 * type is exactly TField.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Stuff
{
    public static class ReflectionUtilities
    {
        /// <summary>
        /// The values of owner's instance fields declared as TField, nulls included.
        /// </summary>
        public static List<TField> CollectAllFields<TField, TOwner>(TOwner owner)
        {
            List<TField> values = new List<TField>();
            foreach (FieldInfo field in typeof(TOwner).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // Exact type match only, e.g. a field declared as a subclass of TField is skipped.
                if (field.FieldType == typeof(TField))
                {
                    values.Add((TField)field.GetValue(owner));
                }
            }
            return values;
        }
    }
}
