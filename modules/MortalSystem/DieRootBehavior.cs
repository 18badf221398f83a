/*
 * Removes its entity through the entity service, then posts a BeaverDiedEvent on the event bus;
 * dependencies must be injected before Die is called.
 */
using Bindito.Core;
using Timberborn.EntitySystem;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.MortalSystem
{
  public class DieRootBehavior : MonoBehaviour
  {
    private EntityService _entityService;
    private EventBus _eventBus;

    [Inject]
    public void InjectDependencies(EntityService entityService, EventBus eventBus)
    {
      _entityService = entityService;
      _eventBus = eventBus;
    }

    public void Die()
    {
      _entityService.Delete(this);
      _eventBus.Post(new BeaverDiedEvent());
    }
  }
}
