/*
 * Holds the player-preferences key under which the chosen language code is stored.
 */
namespace Timberborn.Language
{
  public static class LanguageSettings
  {
    public static readonly string LanguageKey = "Language";
  }
}
