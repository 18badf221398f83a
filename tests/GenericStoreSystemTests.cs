/*
 * Checks that the store lets the game start and maps the UI culture to a store language code:
 * French maps to "frFR", and Dutch falls back to "enUS".
 */
using System.Globalization;
using Example;
using Timberborn.StoreSystem;
using Xunit;

namespace Tests
{
  public class GenericStoreSystemTests
  {
    [Theory]
    [InlineData("fr-FR", "frFR")]
    [InlineData("nl-NL", "enUS")]
    public void StoreAllowsStartAndMapsSystemLanguage(string culture, string code)
    {
      var store = GameScene.Start().Get<IStore>();
      var previousCulture = CultureInfo.CurrentUICulture;
      CultureInfo.CurrentUICulture = new CultureInfo(culture);
      try
      {
        Assert.True(store.GameIsAllowedToStart);
        Assert.Equal(code, store.Language);
      }
      finally
      {
        // Restoring the culture in finally keeps a failed assertion from leaking the changed
        // culture into later tests.
        CultureInfo.CurrentUICulture = previousCulture;
      }
    }
  }
}
