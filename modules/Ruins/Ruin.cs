/*
 * Turns on a ruin's Yielder during entity initialization and relays each yield decrease to the
 * event bus as a RuinYieldDecreasedEvent that carries the decreased amount. Awake caches the
 * Yielder before initialization uses it.
 */
using Bindito.Core;
using Timberborn.EntitySystem;
using Timberborn.SingletonSystem;
using Timberborn.Yielding;
using UnityEngine;

namespace Timberborn.Ruins
{
  public class Ruin : MonoBehaviour, IInitializableEntity
  {
    private EventBus _eventBus;

    public Yielder Yielder { get; private set; }

    /// <summary>
    /// The event bus must be injected before InitializeEntity, because the yield handler posts
    /// through it.
    /// </summary>
    [Inject]
    public void InjectDependencies(EventBus eventBus)
    {
      _eventBus = eventBus;
    }

    private void Awake()
    {
      Yielder = GetComponent<Yielder>();
    }

    public void InitializeEntity()
    {
      Yielder.EnableYielding();
      Yielder.YieldDecreased += (_, decreasedAmount) => _eventBus.Post(new RuinYieldDecreasedEvent(decreasedAmount));
    }
  }
}
