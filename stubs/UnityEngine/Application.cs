// Stand-in for the engine's Application: environment facts, opened URLs, quitting and the log event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
  public static class Application
  {
    private static readonly List<string> Urls = new List<string>();

    public static event Action<string, string, LogType> logMessageReceived;

    public static bool isEditor => false;

    public static string persistentDataPath =>
      Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");

    public static IReadOnlyList<string> OpenedUrls => Urls;

    public static bool QuitRequested { get; private set; }

    public static SystemLanguage systemLanguage
    {
      get
      {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        if (culture.TwoLetterISOLanguageName == "zh")
        {
          // Traditional Chinese gives Unknown here; Unity reports
          // SystemLanguage.ChineseTraditional.
          return culture.Name.Contains("Hant") || culture.Name is "zh-TW" or "zh-HK" or "zh-MO"
            ? SystemLanguage.Unknown
            : SystemLanguage.ChineseSimplified;
        }
        CultureInfo neutral = culture.IsNeutralCulture ? culture : culture.Parent;
        return Enum.TryParse(neutral.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
      }
    }

    /// <summary>
    /// Only records the URL; Unity opens it.
    /// </summary>
    public static void OpenURL(string url) => Urls.Add(url);

    /// <summary>
    /// Only sets a flag; Unity's Quit ends the player.
    /// </summary>
    public static void Quit() => QuitRequested = true;

    internal static void Log(string condition, string stackTrace, LogType type) =>
      logMessageReceived?.Invoke(condition, stackTrace, type);

    internal static void Reset()
    {
      Urls.Clear();
      QuitRequested = false;
      logMessageReceived = null;
    }
  }
}
