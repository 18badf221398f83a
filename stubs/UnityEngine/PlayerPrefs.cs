// Stand-in for the engine's PlayerPrefs: preferences kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class PlayerPrefs
  {
    private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();

    public static string GetString(string key, string defaultValue) => Strings.GetValueOrDefault(key, defaultValue);

    public static void SetString(string key, string value) => Strings[key] = value;

    internal static void Reset() => Strings.Clear();
  }
}
