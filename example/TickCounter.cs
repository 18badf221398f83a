/*
 * Singleton that adds one to Ticks on every tick it receives.
 */
using Timberborn.TickSystem;

namespace Example
{
  public class TickCounter : ITickableSingleton
  {
    public int Ticks { get; private set; }

    public void Tick()
    {
      Ticks++;
    }
  }
}
