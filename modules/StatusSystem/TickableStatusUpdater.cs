#nullable enable
using System;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class TickableStatusUpdater : TickableComponent
  {
    private StatusToggle _statusToggle;

    private Func<bool> _predicate;

    /// <summary>
    /// Adds an updater to the owner that sets the status toggle from the predicate on every tick.
    /// </summary>
    /// <param name="owner">Object that gets the updater</param>
    /// <param name="statusToggle">Status that is switched on and off</param>
    /// <param name="predicate">Whether the status is active</param>
    public static void Create(GameObject owner, StatusToggle statusToggle, Func<bool> predicate)
    {
      TickableStatusUpdater tickableStatusUpdater = owner.AddComponent<TickableStatusUpdater>();
      tickableStatusUpdater._statusToggle = statusToggle;
      tickableStatusUpdater._predicate = predicate;
    }

    public override void StartTickable()
    {
      // Sets the toggle from the predicate before it is registered, so the subject never receives
      // it in a state left over from before.
      UpdateToggle();
      GetComponent<StatusSubject>().RegisterStatus(_statusToggle);
    }

    public override void Tick()
    {
      UpdateToggle();
    }

    private void UpdateToggle()
    {
      // Runs every tick, so the predicate should be cheap; an exception thrown here comes out of
      // Tick.
      if (_predicate.Invoke())
      {
        _statusToggle.Activate();
        return;
      }
      _statusToggle.Deactivate();
    }
  }
}
