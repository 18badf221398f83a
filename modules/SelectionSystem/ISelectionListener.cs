/*
 * Callbacks that SelectionManager calls on every component of the object being selected or
 * unselected.
 */
namespace Timberborn.SelectionSystem
{
  public interface ISelectionListener
  {
    void OnSelect();

    void OnUnselect();
  }
}
