// Stand-in for the Unity engine: saved preferences, kept in PlayerPrefs.txt in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine;

public static class PlayerPrefs
{
    static Dictionary<string, object> prefs;
    static string path;

    /// <summary>Read from the file on first use; one "key TAB i|f|s TAB value" a line, escaped.</summary>
    static Dictionary<string, object> Prefs
    {
        get
        {
            if (prefs is not null) return prefs;
            path = Path.GetFullPath("PlayerPrefs.txt");
            prefs = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                {
                    string v = Regex.Unescape(p[2]);
                    prefs[Regex.Unescape(p[0])] = p[1] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                        : p[1] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : v;
                }
            return prefs;
        }
    }

    static void Set(string key, object value)
    {
        Prefs[key] = value;
        // Unity keeps changes in memory until Save or quit. Here every Set, DeleteKey and
        // DeleteAll rewrites the whole file at once.
        Save();
    }

    public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

    public static void SetInt(string key, int value) { Set(key, value); }

    public static float GetFloat(string key, float defaultValue = 0f) { return Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

    public static void SetFloat(string key, float value) { Set(key, value); }

    public static void DeleteKey(string key)
    {
        Prefs.Remove(key);
        Save();
    }

    public static void DeleteAll()
    {
        Prefs.Clear();
        Save();
    }

    /// <summary>Writes every preference to the file; each change already does.</summary>
    public static void Save()
    {
        File.WriteAllLines(path ?? Path.GetFullPath("PlayerPrefs.txt"), Prefs.Select(kv => Regex.Escape(kv.Key) + "\t"
            + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
            + Regex.Escape(string.Format(CultureInfo.InvariantCulture, "{0}", kv.Value))));
    }
}
