/*
 * Carries the Enterable that was exited to the handlers of the exited event.
 */
namespace Timberborn.EnterableSystem
{
  public class ExitedEventArgs
  {
    public Enterable Enterable { get; }

    public ExitedEventArgs(Enterable enterable)
    {
      Enterable = enterable;
    }
  }
}
