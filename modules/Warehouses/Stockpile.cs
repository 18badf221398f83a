/*
 * Holds a building's storage settings and its inventory, and stays disabled until the building is
 * finished. Its enabled flag therefore marks the finished state, which both the full-warehouse
 * status and StockpileDescriber read. The inventory is assigned from outside through
 * InitializeInventory.
 */
using Bindito.Core;
using Timberborn.ConstructibleSystem;
using Timberborn.Common;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.Localization;
using Timberborn.StatusSystem;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class Stockpile : MonoBehaviour, IRegisteredComponent, IFinishedStateListener
  {
    private static readonly string FullLocKey = "Inventory.Full";

    // We need to use fields here for editing in Unity's UI
    public int MaxCapacity;
    public GoodContainer WhitelistedContainer;
    public Inventory Inventory { get; private set; }
    private ILoc _loc;

    [Inject]
    public void InjectDependencies(ILoc loc)
    {
      _loc = loc;
    }

    private void Awake()
    {
      InitializeOverloadedWarehouseStatus();
      // Because the component starts disabled, the full status stays off until construction
      // finishes.
      enabled = false;
    }

    public void OnEnterFinishedState()
    {
      enabled = true;
      Inventory.Enable();
    }

    public void OnExitFinishedState()
    {
      Inventory.Disable();
      enabled = false;
    }

    public void InitializeInventory(Inventory inventory)
    {
      // The inventory may be assigned only once; a second call fails this assert.
      Asserts.FieldIsNull(this, Inventory, nameof(Inventory));
      Inventory = inventory;
    }

    private void InitializeOverloadedWarehouseStatus()
    {
      StatusToggle statusToggle = StatusToggle.CreateNormalStatusWithFloatingIcon("OverloadedWarehouse", _loc.T(FullLocKey), 0f);
      // The condition runs later inside the updater, so it is fine that Inventory has not been
      // assigned yet during Awake.
      TickableStatusUpdater.Create(gameObject, statusToggle, () => enabled && Inventory.IsFull);
    }
  }
}
