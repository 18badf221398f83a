/*
 * Raises and lowers a water plane to match how full the building's inventory is, moving between
 * the plane's starting height and MaxLevel. It subscribes to the enabled Inventory when the
 * building is finished and moves the plane on every change until it unsubscribes.
 */
using Timberborn.ConstructibleSystem;
using Timberborn.Common;
using Timberborn.InventorySystem;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class WaterTankWaterLevel : MonoBehaviour, IFinishedStateListener
  {
    // We need to use fields here for editing in Unity's UI
    public Transform WaterPlane;
    public float MaxLevel;

    private Inventory _inventory;
    private float _minLevel;

    private void Awake()
    {
      // The height at which the plane was placed counts as the empty level.
      _minLevel = WaterPlane.localPosition.y;
    }

    public void OnEnterFinishedState()
    {
      _inventory = gameObject.GetEnabledComponent<Inventory>();
      _inventory.InventoryChanged += OnInventoryChanged;
      UpdateWaterPlaneY();
    }

    public void OnExitFinishedState()
    {
      _inventory.InventoryChanged -= OnInventoryChanged;
    }

    private void OnInventoryChanged(object sender, InventoryChangedEventArgs e)
    {
      UpdateWaterPlaneY();
    }

    private void UpdateWaterPlaneY()
    {
      // Example: 30 of 60 with a minimum of 0 and a MaxLevel of 2 gives a fill of 0.5 and a local
      // y of 1.
      float fillAmount = (float)_inventory.TotalAmountInStock / _inventory.Capacity;
      float localY = Mathf.Lerp(_minLevel, MaxLevel, fillAmount);
      SetWaterPlaneY(localY);
    }

    private void SetWaterPlaneY(float y)
    {
      Vector3 localPosition = WaterPlane.localPosition;
      localPosition.y = y;
      WaterPlane.localPosition = localPosition;
    }
  }
}
