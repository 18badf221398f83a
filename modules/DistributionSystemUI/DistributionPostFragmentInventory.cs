/*
 * Lists the goods held by a distribution post in its stock tab, one informational row per good,
 * showing only goods with a positive amount and an empty-stock label when there are none.
 * ShowFragment appends rows, so ClearFragment must run before another post is shown.
 */
using System.Collections.Generic;
using Timberborn.CoreUIT;
using Timberborn.InventorySystem;
using Timberborn.InventorySystemUI;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistributionPostFragmentInventory
  {
    private readonly InformationalRowsFactory _informationalRowsFactory;

    private readonly List<InformationalRow> _rows = new List<InformationalRow>();

    private ScrollView _rowsRoot;

    private Label _noGoodInStockMessage;

    public DistributionPostFragmentInventory(InformationalRowsFactory informationalRowsFactory)
    {
      _informationalRowsFactory = informationalRowsFactory;
    }

    public void InitializeFragment(VisualElement root)
    {
      _rowsRoot = root.Q<ScrollView>("StockContent");
      _noGoodInStockMessage = root.Q<Label>("StockIsEmpty");
    }

    public void ShowFragment(Inventory inventory)
    {
      _rows.AddRange(_informationalRowsFactory.CreateRowsWithoutLimits(inventory, _rowsRoot));
    }

    public void ClearFragment()
    {
      _rowsRoot.Clear();
      _rows.Clear();
    }

    public void UpdateFragment()
    {
      // True means the empty message shows; it stays true only if no row has a positive amount,
      // including when there are no rows. For amounts 0 and 3, the second row is shown, the
      // message is hidden and the list is displayed.
      bool visible = true;
      foreach (InformationalRow row in _rows)
      {
        if (row.CurrentAmount > 0)
        {
          row.ShowUpdated();
          visible = false;
        }
        else
        {
          row.Hide();
        }
      }
      _noGoodInStockMessage.ToggleDisplayStyle(visible);
      _rowsRoot.ToggleDisplayStyle(!visible);
    }
  }
}
