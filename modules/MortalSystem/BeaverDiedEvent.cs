/*
 * Data-less event posted when DieRootBehavior.Die removes an entity.
 */
namespace Timberborn.MortalSystem
{
  public class BeaverDiedEvent
  {
  }
}
