/*
 * Adds WriteProperty overloads to JsonWriter that write a property name and then its value in one
 * call, for long, string, bool and double values.
 */
namespace LitJson.Extensions
{
    #region Exported Classes

    public static class Extensions
    {
        // Provides write extension methods for conveniently writing primitives.

        public static void WriteProperty(this JsonWriter w, string name, long value)
        {
            // The name is written before the value, so these calls belong inside an object that is
            // being written.
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, string value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, bool value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, double value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }
    }

    #endregion
}
