/*
 * Serializes the game to a JSON string with two sections: singletons, filled by every saveable
 * singleton, and entities, with one entry per non-preview entity. Entry keys come from
 * EntitiesLoader, so save and load stay in step.
 */
using System.Linq;
using Bindito.Core;
using Newtonsoft.Json.Linq;
using Timberborn.BlockSystem;
using Timberborn.EntitySystem;

namespace Timberborn.Persistence
{
  public class GameSaver
  {
    private readonly IContainer _container;
    private readonly EntityService _entityService;
    private readonly PrefabNameRetriever _prefabNameRetriever;
    private readonly ValueSerializer _valueSerializer;

    public GameSaver(IContainer container, EntityService entityService, PrefabNameRetriever prefabNameRetriever,
                     ValueSerializer valueSerializer)
    {
      _container = container;
      _entityService = entityService;
      _prefabNameRetriever = prefabNameRetriever;
      _valueSerializer = valueSerializer;
    }

    public string Save()
    {
      var singletons = new JObject();
      // All singletons write into the same singletons object through one shared saver.
      var singletonSaver = new GroupSaver(singletons, _valueSerializer);
      foreach (var singleton in _container.GetSingletons<ISaveableSingleton>())
      {
        singleton.Save(singletonSaver);
      }
      var entities = new JArray();
      // Preview entities are left out, so loading never recreates them.
      foreach (var entity in _entityService.Entities.Where(entity => !entity.GetComponent<Preview>()))
      {
        var components = new JObject();
        // Each entity gets its own components object, which the loader later reads back through a
        // single GroupLoader.
        var entitySaver = new GroupSaver(components, _valueSerializer);
        foreach (var persistentEntity in entity.GetComponents<IPersistentEntity>())
        {
          persistentEntity.Save(entitySaver);
        }
        entities.Add(new JObject
        {
          [EntitiesLoader.IdKey] = entity.EntityId.ToString(),
          [EntitiesLoader.PrefabNameKey] = _prefabNameRetriever.GetPrefabName(entity.gameObject),
          [EntitiesLoader.ComponentsKey] = components,
        });
      }
      // JObject.ToString emits indented JSON.
      return new JObject { [SavedGame.SingletonsKey] = singletons, [SavedGame.EntitiesKey] = entities }.ToString();
    }
  }
}
