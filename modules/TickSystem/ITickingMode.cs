/*
 * Supplies the frame time and decides which singletons the Ticker ticks.
 */
namespace Timberborn.TickSystem
{
  public interface ITickingMode
  {
    float DeltaTime { get; }

    bool SingletonIsActiveInThisMode(object singleton);
  }
}
