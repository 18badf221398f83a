/*
 * Component with a configured yield good and amount. Yield resolves the good id through the good
 * service, and Gather only posts a GatherableGatheredEvent on the event bus.
 */
using Bindito.Core;
using Timberborn.Goods;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.Gathering
{
  public class Gatherable : MonoBehaviour
  {
    public string YieldGoodId;
    public int YieldAmount;

    private IGoodService _goodService;
    private EventBus _eventBus;

    /// <summary>
    /// Looks the good up on every read, so an unknown id throws from the good service.
    /// </summary>
    public GoodAmount Yield => new(_goodService.GetGood(YieldGoodId), YieldAmount);

    [Inject]
    public void InjectDependencies(IGoodService goodService, EventBus eventBus)
    {
      _goodService = goodService;
      _eventBus = eventBus;
    }

    public void Gather() => _eventBus.Post(new GatherableGatheredEvent(this));
  }
}
