/*
 * Holds an output Inventory that the initializer assigns once, enables it when the building enters
 * its finished state and disables it when it leaves; with DisableAfterEmptying, the inventory is
 * also turned off once it empties.
 */
using UnityEngine;
using Timberborn.Common;
using Timberborn.ConstructibleSystem;
using Timberborn.InventorySystem;

namespace Timberborn.SimpleOutputBuildings
{
  public class SimpleOutputInventory : MonoBehaviour, IFinishedStateListener
  {

    public Inventory Inventory { get; private set; }

    public int Capacity;

    public bool AssignSuchCapacityToEveryGood;

    public bool DisableAfterEmptying;

    public void InitializeInventory(Inventory inventory)
    {
      // The inventory may be assigned only once; a second call trips the assertion.
      Asserts.FieldIsNull(this, this.Inventory, nameof (Inventory));
      this.Inventory = inventory;
    }

    public void OnEnterFinishedState()
    {
      if (DisableAfterEmptying && Inventory.IsEmpty)
      {
        return;
      }
      Inventory.Enable();
      if (!DisableAfterEmptying)
      {
        return;
      }
      // From here on, every inventory change rechecks emptiness and disables the inventory when
      // nothing remains.
      Inventory.InventoryChanged += (sender, e) => DisableIfEmpty();
    }

    public void OnExitFinishedState()
      => this.Inventory.Disable();

    private void DisableIfEmpty()
    {
      if (Inventory.IsEmpty)
      {
        Inventory.Disable();
      }
    }
  }
}
