/*
 * Carries the Prioritizable that Enable just switched on, sent through the event bus.
 */
namespace Timberborn.PrioritySystem
{
  public class PrioritizableEnabledEvent
  {
    public Prioritizable Prioritizable { get; }

    public PrioritizableEnabledEvent(Prioritizable prioritizable) => Prioritizable = prioritizable;
  }
}
