/*
 * Marker interface with no members, implemented by destination types such as PositionDestination.
 */
namespace Timberborn.WalkingSystem
{
  public interface IDestination
  {
  }
}
