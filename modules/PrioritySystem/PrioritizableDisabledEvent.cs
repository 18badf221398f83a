/*
 * Carries the Prioritizable that Disable just switched off and reset to Normal.
 */
namespace Timberborn.PrioritySystem
{
  public class PrioritizableDisabledEvent
  {
    public Prioritizable Prioritizable { get; }

    public PrioritizableDisabledEvent(Prioritizable prioritizable) => Prioritizable = prioritizable;
  }
}
