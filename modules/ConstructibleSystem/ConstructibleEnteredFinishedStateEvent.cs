/*
 * Event payload naming the Constructible that has just entered its finished state.
 */
namespace Timberborn.ConstructibleSystem
{
  public class ConstructibleEnteredFinishedStateEvent
  {
    public Constructible Constructible { get; }

    public ConstructibleEnteredFinishedStateEvent(Constructible constructible)
    {
      Constructible = constructible;
    }
  }
}
