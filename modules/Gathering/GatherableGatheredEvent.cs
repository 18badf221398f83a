/*
 * Event carrying the Gatherable on which Gather was called.
 */
namespace Timberborn.Gathering
{
  public class GatherableGatheredEvent
  {
    public GatherableGatheredEvent(Gatherable gatherable)
    {
      Gatherable = gatherable;
    }

    public Gatherable Gatherable { get; }
  }
}
