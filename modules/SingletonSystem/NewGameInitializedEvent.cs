/*
 * Empty event posted once loading finishes for a new game.
 */
namespace Timberborn.SingletonSystem
{
  public class NewGameInitializedEvent
  {
  }
}
