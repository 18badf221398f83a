// Stand-in for the engine's PlayerPrefs: nothing sets any, so every read gets its default.
namespace UnityEngine
{
  public static class PlayerPrefs
  {
    public static string GetString(string key, string defaultValue) => defaultValue;
  }
}
