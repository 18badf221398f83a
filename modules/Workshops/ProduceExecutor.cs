/*
 * Applies the results of one production. Produce adds the science points to ScienceService, then
 * posts a GoodProducedEvent with the goods and points on the EventBus. InjectDependencies must run
 * first, or both fields are null.
 */
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.BehaviorSystem;
using Timberborn.Goods;
using Timberborn.ScienceSystem;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.Workshops
{
  public class ProduceExecutor : MonoBehaviour, IExecutor
  {
    private EventBus _eventBus;
    private ScienceService _scienceService;

    [Inject]
    public void InjectDependencies(EventBus eventBus, ScienceService scienceService)
    {
      _eventBus = eventBus;
      _scienceService = scienceService;
    }

    public void Produce(IEnumerable<GoodAmount> producedGoods, int producedScience)
    {
      _scienceService.AddPoints(producedScience);
      _eventBus.Post(new GoodProducedEvent(producedGoods, producedScience));
    }
  }
}
