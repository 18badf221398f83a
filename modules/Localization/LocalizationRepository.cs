using System;
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Localization
{
  public class LocalizationRepository
  {
    private static readonly string LocalizationsDirectory = "Localizations/";

    /// <summary>
    /// Reads the file's "key,text" lines; the text is everything after the first comma.
    /// </summary>
    public IDictionary<string, string> GetLocalization(string localizationKey)
    {
      TextAsset textAsset = Resources.Load<TextAsset>(LocalizationsDirectory + localizationKey);
      if (!textAsset)
      {
        throw new ArgumentException($"No localization file for {localizationKey}");
      }
      var localization = new Dictionary<string, string>();
      foreach (string line in textAsset.text.Split('\n'))
      {
        string[] parts = line.TrimEnd('\r').Split(',', 2);
        if (parts.Length == 2)
        {
          localization.Add(parts[0], parts[1]);
        }
      }
      return localization;
    }
  }
}
