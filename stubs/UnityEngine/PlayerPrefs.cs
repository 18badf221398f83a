// Stand-in for the engine's PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class PlayerPrefs
  {
    private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

    public static string GetString(string key) => GetString(key, "");

    public static string GetString(string key, string defaultValue) =>
      Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

    public static void SetString(string key, string value) => Values[key] = value;

    public static int GetInt(string key, int defaultValue = 0) =>
      Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

    public static void SetInt(string key, int value) => Values[key] = value;

    public static bool HasKey(string key) => Values.ContainsKey(key);

    public static void DeleteKey(string key) => Values.Remove(key);

    public static void DeleteAll() => Values.Clear();

    public static void Save()
    {
    }
  }
}
