/*
 * Makes an entity cuttable: yielding starts at initialization, or only after growth if a Growable
 * is present, and Cut empties the yield and posts a CuttableCutEvent.
 */
using Bindito.Core;
using Timberborn.EntitySystem;
using Timberborn.Goods;
using Timberborn.Growing;
using Timberborn.SingletonSystem;
using Timberborn.Yielding;
using UnityEngine;

namespace Timberborn.Cutting
{
  public class Cuttable : MonoBehaviour, IInitializableEntity
  {
    private EventBus _eventBus;
    private Growable _growable;

    public Yielder Yielder { get; private set; }

    /// <summary>
    /// Built fresh from the Yielder's good and its current amount each time it is read.
    /// </summary>
    public GoodAmount Yield => new(Yielder.Yield.GoodSpecification, Yielder.YieldAmount);

    [Inject]
    public void InjectDependencies(EventBus eventBus)
    {
      _eventBus = eventBus;
    }

    private void Awake()
    {
      Yielder = GetComponent<Yielder>();
      _growable = GetComponent<Growable>();
    }

    public void InitializeEntity()
    {
      // Unity's bool conversion treats a missing or destroyed Growable as false.
      if (_growable)
      {
        _growable.HasGrown += (_, _) => Yielder.EnableYielding();
      }
      else
      {
        Yielder.EnableYielding();
      }
    }

    public void Cut()
    {
      Yielder.DecreaseYield(Yielder.YieldAmount);
      _eventBus.Post(new CuttableCutEvent(this));
    }
  }
}
