/*
 * Builds one informational row per allowed good of an inventory from a shared row template. It
 * fills in the good's icon and localized name, then appends each row to the given parent in
 * AllowedGoods order.
 */
using System.Collections.Generic;
using Timberborn.CoreUIT;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.Localization;
using UnityEngine.UIElements;

namespace Timberborn.InventorySystemUI
{
  public class InformationalRowsFactory
  {
    private static readonly string RowPath = "Game/InformationalRow";
    private readonly VisualElementLoader _visualElementLoader;
    private readonly ILoc _loc;

    public InformationalRowsFactory(VisualElementLoader visualElementLoader, ILoc loc)
    {
      _visualElementLoader = visualElementLoader;
      _loc = loc;
    }

    public IEnumerable<InformationalRow> CreateRowsWithoutLimits(Inventory inventory, VisualElement parent)
    {
      // Rows are built eagerly into a list, so every row is already attached to the parent when
      // the call returns; an inventory with no allowed goods yields an empty list.
      var rows = new List<InformationalRow>();
      foreach (StorableGoodAmount allowedGood in inventory.AllowedGoods)
      {
        GoodSpecification good = allowedGood.StorableGood.GoodSpecification;
        VisualElement root = _visualElementLoader.LoadVisualElement(RowPath);
        root.Q<Image>("Icon").sprite = good.Icon;
        root.Q<Label>("Name").text = _loc.T(good.DisplayNameLocKey);
        parent.Add(root);
        rows.Add(new InformationalRow(root, inventory, good));
      }
      return rows;
    }
  }
}
