/*
 * Supplies IStore with a store that never blocks game start and takes its language code from
 * GenericStoreLanguage.
 */
using Timberborn.StoreSystem;

namespace Timberborn.GenericStoreSystem
{
  internal class GenericStore : IStore
  {
    public bool GameIsAllowedToStart => true;

    /// <summary>
    /// Recomputed on each read.
    /// </summary>
    public string Language => _genericStoreLanguage.GetLanguageCode();
    
    private readonly GenericStoreLanguage _genericStoreLanguage;

    public GenericStore(GenericStoreLanguage genericStoreLanguage) => _genericStoreLanguage = genericStoreLanguage;
  }
}
