/*
 * Reads one language's text resource into a dictionary from key to text, with one comma-separated
 * entry per line.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Localization
{
  public class LocalizationRepository
  {
    private static readonly string LocalizationsDirectory = "Localizations/";

    public IDictionary<string, string> GetLocalization(string localizationKey)
    {
      TextAsset textAsset = Resources.Load<TextAsset>(LocalizationsDirectory + localizationKey);
      var localization = new Dictionary<string, string>();
      foreach (string line in textAsset.text.Split('\n'))
      {
        // Splits only at the first comma and drops a trailing carriage return, so Key,a, b gives
        // the key Key and the text a, b; lines with no comma are skipped.
        string[] parts = line.TrimEnd('\r').Split(',', 2);
        if (parts.Length == 2)
        {
          // A key that appears twice in the file makes Add throw.
          localization.Add(parts[0], parts[1]);
        }
      }
      return localization;
    }
  }
}
