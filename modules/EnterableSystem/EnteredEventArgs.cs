/*
 * Carries the Enterable that was entered to the handlers of the entered event.
 */
namespace Timberborn.EnterableSystem
{
  public class EnteredEventArgs
  {
    public Enterable Enterable { get; }

    public EnteredEventArgs(Enterable enterable)
    {
      Enterable = enterable;
    }
  }
}
