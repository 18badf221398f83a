/*
 * Binds one UI row to a single good of an inventory and shows that good's stock on demand.
 */
using Timberborn.CoreUIT;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using UnityEngine.UIElements;

namespace Timberborn.InventorySystemUI
{
  public class InformationalRow
  {
    private readonly VisualElement _root;
    private readonly Label _amount;
    private readonly Inventory _inventory;
    private readonly GoodSpecification _good;

    internal InformationalRow(VisualElement root, Inventory inventory, GoodSpecification good)
    {
      _root = root;
      // Looked up only once here, so the row element must contain a Label named Amount.
      _amount = root.Q<Label>("Amount");
      _inventory = inventory;
      _good = good;
    }

    public int CurrentAmount => _inventory.AmountInStock(_good);

    public void ShowUpdated()
    {
      // Stock is read at call time, so the label does not follow later changes unless ShowUpdated
      // is called again.
      _amount.text = CurrentAmount.ToString();
      _root.ToggleDisplayStyle(true);
    }

    public void Hide()
    {
      _root.ToggleDisplayStyle(false);
    }
  }
}
