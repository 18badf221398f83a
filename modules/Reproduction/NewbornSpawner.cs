/*
 * Creates a newborn from a prefab through EntityService and then posts BeaverBornEvent, so
 * listeners run only after the instance exists. The event does not say which object was created.
 */
using Timberborn.EntitySystem;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.Reproduction
{
  public class NewbornSpawner
  {
    private readonly EntityService _entityService;
    private readonly EventBus _eventBus;

    public NewbornSpawner(EntityService entityService, EventBus eventBus)
    {
      _entityService = entityService;
      _eventBus = eventBus;
    }

    public GameObject Spawn(GameObject childPrefab)
    {
      GameObject child = _entityService.Instantiate(childPrefab);
      _eventBus.Post(new BeaverBornEvent());
      return child;
    }
  }
}
