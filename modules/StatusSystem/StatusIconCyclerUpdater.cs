/*
 * Advances every registered cycler once per tick.
 */
using System.Collections.Generic;
using Timberborn.TickSystem;

namespace Timberborn.StatusSystem
{
  public class StatusIconCyclerUpdater : ITickableSingleton
  {
    private readonly List<StatusIconCycler> _statusIconCyclers = new();

    public void Add(StatusIconCycler statusIconCycler)
    {
      _statusIconCyclers.Add(statusIconCycler);
    }

    public void Tick()
    {
      // Unity's overloaded bool is false for destroyed components, so cyclers whose object was
      // destroyed are dropped before cycling.
      _statusIconCyclers.RemoveAll(statusIconCycler => !statusIconCycler);
      foreach (StatusIconCycler statusIconCycler in _statusIconCyclers)
      {
        statusIconCycler.Cycle();
      }
    }
  }
}
