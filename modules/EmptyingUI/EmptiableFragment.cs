/*
 * Shows a toggle in the entity panel that marks or unmarks the selected entity for emptying. The
 * UI is loaded once and starts hidden. ShowFragment stores the entity's Emptiable and Inventories
 * and syncs the toggle, but it skips entities that have AutoEmptiable. UpdateFragment then sets
 * visibility from those stored components, and ClearFragment drops the Emptiable so the next
 * update hides the fragment.
 */
using Timberborn.CoreUIT;
using Timberborn.Emptying;
using Timberborn.EntityPanelSystem;
using Timberborn.InventorySystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.EmptyingUI
{
  internal class EmptiableFragment : IEntityPanelFragment
  {
    private readonly VisualElementLoader _visualElementLoader;

    private Emptiable _emptiable;

    private Inventories _inventories;

    private Toggle _emptyToggle;

    private VisualElement _root;

    public EmptiableFragment(
      VisualElementLoader visualElementLoader)
    {
      _visualElementLoader = visualElementLoader;
    }

    public VisualElement InitializeFragment()
    {
      _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/EmptiableFragment");
      _emptyToggle = _root.Q<Toggle>("Toggle");
      _emptyToggle.RegisterValueChangedCallback(delegate (ChangeEvent<bool> value)
      {
        MarkForEmptying(value.newValue);
      });
      // It stays hidden until UpdateFragment finds an enabled Emptiable whose inventories have
      // enabled ones.
      _root.ToggleDisplayStyle(false);
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      if (entity.GetComponent<AutoEmptiable>())
      {
        return;
      }
      _emptiable = entity.GetComponent<Emptiable>();
      if (_emptiable)
      {
        _inventories = entity.GetComponent<Inventories>();
        // Setting the value without notifying keeps the change callback from re-marking or
        // unmarking the entity when only its current state is being shown.
        _emptyToggle.SetValueWithoutNotify(_emptiable.IsMarkedForEmptying);
      }
    }

    public void ClearFragment()
    {
      _emptiable = null;
      UpdateFragment();
    }

    public void UpdateFragment()
    {
      // Short-circuiting means _inventories is read only when an Emptiable is held.
      _root.ToggleDisplayStyle(_emptiable && _emptiable.enabled && _inventories.HasEnabledInventories);
    }

    private void MarkForEmptying(bool newState)
    {
      if (newState)
      {
        // Checking the toggle marks the entity with a status; unchecking it unmarks it.
        _emptiable.MarkForEmptyingWithStatus();
      }
      else
      {
        _emptiable.UnmarkForEmptying();
      }
    }
  }
}
