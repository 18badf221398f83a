/*
 * Singletons the Ticker ticks one after another, before the parallel ones.
 */
namespace Timberborn.TickSystem
{
  public interface ITickableSingleton
  {
    void Tick();
  }
}
