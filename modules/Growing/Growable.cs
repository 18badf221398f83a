/*
 * Tick component that raises GrowthProgress from 0 toward 1 over GrowthTimeInDays and fires
 * HasGrown on reaching 1. Growth stops for good once grown, and pauses while an attached
 * LivingNaturalResource reports dead.
 */
using System;
using Bindito.Core;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.TickSystem;
using Timberborn.TimeSystem;
using UnityEngine;

namespace Timberborn.Growing
{
  public class Growable : TickableComponent
  {
    public float GrowthTimeInDays;

    private DayNightCycle _dayNightCycle;
    private LivingNaturalResource _livingNaturalResource;

    public event EventHandler HasGrown;

    public float GrowthProgress { get; private set; }

    public bool IsGrown => GrowthProgress >= 1f;

    /// <summary>
    /// False when there is no LivingNaturalResource, so such objects always keep growing.
    /// </summary>
    public bool IsDead => _livingNaturalResource && _livingNaturalResource.IsDead;

    [Inject]
    public void InjectDependencies(DayNightCycle dayNightCycle)
    {
      _dayNightCycle = dayNightCycle;
    }

    private void Awake()
    {
      _livingNaturalResource = GetComponent<LivingNaturalResource>();
    }

    public override void Tick()
    {
      if (IsGrown || IsDead)
      {
        return;
      }
      // Capped at 1. For example, a growth time of 3 days and a tick of 0.1 day add 1/30 per tick.
      GrowthProgress = Mathf.Min(1f, GrowthProgress + _dayNightCycle.FixedDeltaTimeInDays / GrowthTimeInDays);
      if (IsGrown)
      {
        // Fires only once, because the grown check at the top returns early on every later tick.
        HasGrown?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
