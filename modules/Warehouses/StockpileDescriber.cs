/*
 * Adds a capacity row to the entity panel, using the Stockpile's MaxCapacity.
 */
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using Timberborn.Localization;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class StockpileDescriber : MonoBehaviour, IEntityDescriber
  {
    private static readonly string CapacityLocKey = "Inventory.Capacity";
    private ILoc _loc;
    private Stockpile _stockpile;

    [Inject]
    public void InjectDependencies(ILoc loc)
    {
      _loc = loc;
    }

    private void Awake()
    {
      _stockpile = GetComponent<Stockpile>();
    }

    public IEnumerable<EntityDescription> DescribeEntity()
    {
      // Stockpile is enabled only while the building is finished, so this row appears only while
      // the building is not finished.
      if (!_stockpile.enabled)
      {
        string text = $"{SpecialStrings.RowStarter}{_loc.T(CapacityLocKey)} {_stockpile.MaxCapacity}";
        yield return EntityDescription.CreateTextSection(text, 10);
      }
    }
  }
}
