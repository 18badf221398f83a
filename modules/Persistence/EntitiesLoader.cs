/*
 * Rebuilds saved entities from the entities section of the saved game. It reads the template name,
 * id and components object that GameSaver writes under the same keys.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Timberborn.EntitySystem;
using Timberborn.SingletonSystem;

namespace Timberborn.Persistence
{
  /// <summary>
  /// Recreates the saved entities once every singleton has loaded: each gets Load before its
  /// initialization, and PostInitializeLoadedEntity once all are loaded.
  /// </summary>
  public class EntitiesLoader : IPostLoadableSingleton
  {
    internal static readonly string IdKey = "Id";
    internal static readonly string PrefabNameKey = "Template";
    internal static readonly string ComponentsKey = "Components";
    private readonly SavedGame _savedGame;
    private readonly EntityService _entityService;
    private readonly PrefabNameMapper _prefabNameMapper;
    private readonly ValueSerializer _valueSerializer;

    public EntitiesLoader(SavedGame savedGame, EntityService entityService, PrefabNameMapper prefabNameMapper,
                          ValueSerializer valueSerializer)
    {
      _savedGame = savedGame;
      _entityService = entityService;
      _prefabNameMapper = prefabNameMapper;
      _valueSerializer = valueSerializer;
    }

    public void PostLoad()
    {
      // ToList forces every entity to be created before the loop below runs; with lazy
      // enumeration, early entities would post-initialize before later ones existed.
      var entities = _savedGame.GetSection<JArray>(SavedGame.EntitiesKey).Cast<JObject>().Select(Load).ToList();
      foreach (var entity in entities)
      {
        foreach (var loadedEntity in entity.GetComponents<IPostInitializableLoadedEntity>())
        {
          loadedEntity.PostInitializeLoadedEntity();
        }
      }
    }

    private UnityEngine.GameObject Load(JObject savedEntity)
    {
      // The template name selects the prefab, and all components of this entity read from one
      // shared GroupLoader.
      var prefab = _prefabNameMapper.GetPrefab((string) savedEntity[PrefabNameKey]);
      var entityLoader = new GroupLoader((JObject) savedEntity[ComponentsKey], _valueSerializer);
      // The saved id is reused, and Guid.Parse throws on a malformed one; the callback lets each
      // persistent component read its data from the components object.
      return _entityService.Instantiate(prefab, Guid.Parse((string) savedEntity[IdKey]), entity =>
      {
        foreach (var persistentEntity in entity.GetComponents<IPersistentEntity>())
        {
          persistentEntity.Load(entityLoader);
        }
      });
    }
  }
}
