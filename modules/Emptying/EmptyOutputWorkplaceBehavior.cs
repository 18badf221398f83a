/*
 * Gives a worker a hauling job. It picks the first output good with unreserved stock that has a
 * receiver, reserves the carried amount at both ends, and keeps the worker for the next tick;
 * otherwise it releases the worker at once.
 */
using Bindito.Core;
using Timberborn.BehaviorSystem;
using Timberborn.Carrying;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.WorkSystem;
using UnityEngine;

namespace Timberborn.Emptying
{
  public class EmptyOutputWorkplaceBehavior : WorkplaceBehavior
  {
    private CarryAmountCalculator _carryAmountCalculator;
    private DistrictBuilding _districtBuilding;
    private Inventory _inventory;

    [Inject]
    public void InjectDependencies(CarryAmountCalculator carryAmountCalculator)
    {
      _carryAmountCalculator = carryAmountCalculator;
    }

    private void Awake()
    {
      _districtBuilding = GetComponent<DistrictBuilding>();
      _inventory = GetComponent<Inventory>();
    }

    public override Decision Decide(GameObject agent)
    {
      // Uses the building's current district; without one, there is nowhere to search and the
      // worker is released.
      DistrictCenter districtCenter = _districtBuilding.District;
      if (districtCenter)
      {
        var closestInventoryPicker = districtCenter.GetComponent<ClosestInventoryPicker>();
        foreach (GoodSpecification good in _inventory.OutputGoods)
        {
          int unreservedAmount = _inventory.UnreservedAmountInStock(good);
          if (unreservedAmount > 0)
          {
            Inventory receiver = closestInventoryPicker.ClosestInventoryWithCapacity(_inventory, good);
            // If there is no receiver or the carry amount is 0, the loop moves on to the next
            // output good.
            if (receiver && Reserve(agent, new GoodAmount(good, unreservedAmount), receiver))
            {
              return Decision.ReleaseNextTick();
            }
          }
        }
      }
      return Decision.ReleaseNow();
    }

    private bool Reserve(GameObject agent, GoodAmount goodAmount, Inventory receiver)
    {
      int liftingCapacity = agent.GetComponent<GoodCarrier>().LiftingCapacity;
      // The calculator takes the agent's lifting capacity, the whole unreserved amount and the
      // receiver, and decides how much one trip carries.
      GoodAmount carriableGood = _carryAmountCalculator.AmountToCarry(liftingCapacity, goodAmount, receiver);
      if (carriableGood.Amount > 0)
      {
        var goodReserver = agent.GetComponent<GoodReserver>();
        // Stock and capacity are reserved with the same amount, so the trip has goods to take and
        // room to drop them.
        goodReserver.ReserveExactStockAmount(_inventory, carriableGood);
        goodReserver.ReserveCapacity(receiver, carriableGood);
        return true;
      }
      return false;
    }
  }
}
