// Replacement for the Swrve SDK's resource manager: answers from the resources it holds.
using System.Collections.Generic;
using System.Globalization;

namespace Swrve
{
    public class SwrveResourceManager
    {
        /// <summary>Resource ID → attribute → value, filled by the scene or a test.</summary>
        public Dictionary<string, Dictionary<string, string>> Resources = new Dictionary<string, Dictionary<string, string>>();

        public T GetResourceAttribute<T>(string resourceId, string attribute, T defaultValue)
        {
            if (Resources.TryGetValue(resourceId, out var attributes) && attributes.TryGetValue(attribute, out var value))
                return (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return defaultValue;
        }
    }
}
