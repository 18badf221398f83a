/*
 * Maps the operating system language that Unity reports to a game localization code, and falls
 * back to the default code for any language not listed.
 */
using System.Globalization;
using Timberborn.Localization;
using UnityEngine;

namespace Timberborn.GenericStoreSystem
{
  internal class GenericStoreLanguage
  {
    public string GetLanguageCode()
    {
      return Application.systemLanguage switch
      {
        SystemLanguage.English => LocalizationCodes.English,
        SystemLanguage.French => LocalizationCodes.French,
        SystemLanguage.German => LocalizationCodes.German,
        SystemLanguage.Italian => LocalizationCodes.Italian,
        SystemLanguage.Japanese => LocalizationCodes.Japanese,
        SystemLanguage.Korean => LocalizationCodes.Korean,
        SystemLanguage.Polish => LocalizationCodes.Polish,
        SystemLanguage.Portuguese when CultureInfo.InstalledUICulture.IetfLanguageTag == "pt-BR" => LocalizationCodes.BrazilianPortuguese,
        SystemLanguage.Russian => LocalizationCodes.Russian,
        SystemLanguage.Spanish => LocalizationCodes.Spanish,
        SystemLanguage.ChineseSimplified => LocalizationCodes.SimplifiedChinese,
        _ => LocalizationCodes.Default
      };
    }
  }
}
