/*
 * Singletons whose ParallelTick the Ticker runs on worker threads each tick.
 */
namespace Timberborn.TickSystem
{
  public interface IParallelTickableSingleton
  {
    void ParallelTick();
  }
}
