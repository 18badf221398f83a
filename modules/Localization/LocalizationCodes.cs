/*
 * Lists the supported language codes; each code also names the localization resource that
 * LocalizationRepository loads.
 */
namespace Timberborn.Localization
{
  public static class LocalizationCodes
  {
    public static readonly string English = "enUS";
    public static readonly string French = "frFR";
    public static readonly string German = "deDE";
    public static readonly string Italian = "itIT";
    public static readonly string Japanese = "jaJP";
    public static readonly string Korean = "koKR";
    public static readonly string Polish = "plPL";
    public static readonly string BrazilianPortuguese = "ptBR";
    public static readonly string Russian = "ruRU";
    public static readonly string Spanish = "esES";
    public static readonly string SimplifiedChinese = "zhCN";
    /// <summary>
    /// Static initializers run in textual order, so Default must stay below English, or it would be
    /// null.
    /// </summary>
    public static readonly string Default = English;
  }
}
