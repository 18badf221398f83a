/*
 * Keeps at most one selected game object. Selecting a different object first unselects the current
 * one, then notifies the new object's ISelectionListener components and posts
 * GameObjectSelectedEvent. Unselecting notifies the old object's listeners and posts
 * GameObjectUnselectedEvent.
 */
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.SelectionSystem
{
  public class SelectionManager
  {
    private readonly EventBus _eventBus;
    private GameObject _selectedObject;

    public SelectionManager(EventBus eventBus)
    {
      _eventBus = eventBus;
    }

    public void Select(GameObject target)
    {
      // Selecting the selected object again keeps it selected as it is.
      if (_selectedObject == target)
      {
        return;
      }
      Unselect();
      _selectedObject = target;
      foreach (ISelectionListener selectionListener in target.GetComponents<ISelectionListener>())
      {
        selectionListener.OnSelect();
      }
      // Posted only after every listener on the object has run OnSelect.
      _eventBus.Post(new GameObjectSelectedEvent(target));
    }

    public void Unselect()
    {
      if (_selectedObject is null)
      {
        return;
      }
      GameObject unselected = _selectedObject;
      // Cleared before the callbacks run, so a listener that calls Unselect again returns early
      // instead of repeating the notifications.
      _selectedObject = null;
      foreach (ISelectionListener selectionListener in unselected.GetComponents<ISelectionListener>())
      {
        selectionListener.OnUnselect();
      }
      _eventBus.Post(new GameObjectUnselectedEvent());
    }

    // No camera here: focusing is selecting.
    public void FocusOn(GameObject target)
    {
      Select(target);
    }
  }
}
