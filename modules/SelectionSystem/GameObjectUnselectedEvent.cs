/*
 * Empty event posted when a selection is cleared; it does not name the object.
 */
namespace Timberborn.SelectionSystem
{
  public class GameObjectUnselectedEvent
  {
  }
}
