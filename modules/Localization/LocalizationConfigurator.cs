/*
 * Supplies the shared ILoc. It reads the saved language code from player preferences, falls back
 * to the default code when none is stored, and loads that language's dictionary into a new Loc.
 */
using Bindito.Core;
using Timberborn.Language;
using UnityEngine;

namespace Timberborn.Localization
{
  public class LocalizationConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ILoc>().ToProvider(CreateLoc).AsSingleton();
    }

    private static ILoc CreateLoc()
    {
      var loc = new Loc();
      string localizationKey = PlayerPrefs.GetString(LanguageSettings.LanguageKey, LocalizationCodes.Default);
      loc.Initialize(new LocalizationRepository().GetLocalization(localizationKey));
      return loc;
    }
  }
}
