/*
 * Builder behavior that runs once per tick: each decision adds one tick interval of work to the
 * sibling ConstructionSite until the BlockObject is finished.
 */
using Bindito.Core;
using Timberborn.BehaviorSystem;
using Timberborn.BlockSystem;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.ConstructionSites
{
  public class BuildBehavior : Behavior
  {
    private TickerConfiguration _tickerConfiguration;
    private ConstructionSite _constructionSite;
    private BlockObject _blockObject;

    [Inject]
    public void InjectDependencies(TickerConfiguration tickerConfiguration)
    {
      _tickerConfiguration = tickerConfiguration;
    }

    private void Awake()
    {
      // Both components must be on the same GameObject, or Decide fails on a null reference.
      _constructionSite = GetComponent<ConstructionSite>();
      _blockObject = GetComponent<BlockObject>();
    }

    public override Decision Decide(GameObject agent)
    {
      if (_blockObject.IsFinished)
      {
        return Decision.ReleaseNow();
      }
      // One tick's seconds count as work, so BuildTime 10 with 0.5-second ticks takes 20
      // decisions.
      _constructionSite.Build(_tickerConfiguration.TickIntervalInSeconds);
      return Decision.ReleaseNextTick();
    }
  }
}
