/*
 * Plans one delivery to a GoodDesirer for the beaver carrying this component. It picks the first
 * lacking good that still has free capacity and a source inventory in the same district, sizes the
 * load and reserves both ends. GoodDesirerCalculator is set up per good and serves as both the
 * inventory filter and the load sizer. For that reason it is initialized before each picker search
 * and reset on every normal exit.
 */
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.Carrying;
using Timberborn.Common;
using Timberborn.Goods;
using Timberborn.GameDistricts;
using Timberborn.InventorySystem;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  public class DesiredGoodBringer : MonoBehaviour
  {
    private readonly GoodDesirerCalculator _goodDesirerCalculator = new();
    private readonly List<GoodSpecification> _lackingGoods = new();
    private CarryAmountCalculator _carryAmountCalculator;
    private GoodCarrier _goodCarrier;
    private GoodReserver _goodReserver;
    
    [Inject]
    public void InjectDependencies(CarryAmountCalculator carryAmountCalculator) => 
      _carryAmountCalculator = carryAmountCalculator;

    private void Awake()
    {
      _goodCarrier = GetComponent<GoodCarrier>();
      _goodReserver = GetComponent<GoodReserver>();
    }

    /// <summary>
    /// Returns true after reserving the first good that yields a positive load, and false when the
    /// desirer has no district or no lacking good yields one.
    /// </summary>
    public bool BringDesiredGoods(GoodDesirer goodDesirer)
    {
      var districtCenter = goodDesirer.GetComponent<DistrictBuilding>().District;
      if (districtCenter)
      {
        var closestInventoryPicker = districtCenter.GetComponent<ClosestInventoryPicker>();
        _lackingGoods.Clear();
        goodDesirer.LackingGoods(_lackingGoods);
        foreach (var lackingGood in _lackingGoods)
        {
          var inventory = goodDesirer.Inventory;
          if (inventory.UnreservedCapacity(lackingGood) == 0)
            continue;
          var accessible = goodDesirer.GetEnabledComponent<Navigation.Accessible>();
          _goodDesirerCalculator.Initialize(goodDesirer, lackingGood);
          // The calculator, passed as a filter, rules out inventories from which it would take
          // nothing.
          var closestInventory = closestInventoryPicker.ClosestInventoryWithStock(accessible, lackingGood, _goodDesirerCalculator);
          if (closestInventory)
          {
            var amountToTake = _goodDesirerCalculator.AmountToTake(closestInventory);
            var goodAmount = new GoodAmount(lackingGood, amountToTake);
            // AmountToCarry combines the wanted amount with the carrier's lifting capacity and the
            // target inventory. A result of 0 makes Reserve refuse, and the loop moves on to the
            // next good.
            var carriableGood = _carryAmountCalculator.AmountToCarry(_goodCarrier.LiftingCapacity, goodAmount, inventory);
            if (Reserve(goodDesirer, carriableGood, closestInventory))
            {
              _goodDesirerCalculator.Reset();
              return true;
            }
          }
        }
        _goodDesirerCalculator.Reset();
      }
      return false;
    }

    private bool Reserve(GoodDesirer goodDesirer, GoodAmount carriableGood, Inventory closestInventory)
    {
      if (carriableGood.Amount > 0)
      {
        // The reserved capacity counts toward the desirer's AvailableAmountAsTaker, so its lacking
        // amount drops as soon as the delivery is planned.
        _goodReserver.ReserveExactStockAmount(closestInventory, carriableGood);
        _goodReserver.ReserveCapacity(goodDesirer.Inventory, carriableGood);
        return true;
      }
      return false;
    }
  }
}
