/*
 * True when any Inventory component on the same GameObject is currently enabled.
 */
using System.Linq;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class Inventories : MonoBehaviour
  {
    public bool HasEnabledInventories => GetComponents<Inventory>().Any(inventory => inventory.enabled);
  }
}
