/*
 * Tick component that uses up one configured good at GoodPerHour while its building is finished.
 * Awake sets up a public-input inventory that holds only that good, up to Capacity, and disables
 * the component. Entering the finished state enables both; leaving it disables them and stops
 * consumption. Each tick draws a whole unit from stock once the previous unit is spent, then burns
 * part of it, and raises StartedConsumption or StoppedConsumption when the state changes.
 */
using System;
using Bindito.Core;
using Timberborn.ConstructibleSystem;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.TickSystem;
using Timberborn.TimeSystem;

namespace Timberborn.GoodConsumingBuildingSystem
{
  public class GoodConsumingBuilding : TickableComponent, IFinishedStateListener
  {
    private static readonly string InventoryComponentName = "GoodConsumingBuilding";
    private static readonly float HoursPerDay = 24f;

    public string Good;
    public float GoodPerHour;
    public int Capacity;
    private IGoodService _goodService;
    private DayNightCycle _dayNightCycle;
    private GoodSpecification _good;
    // The part of the units already taken from the inventory that is not used up yet.
    private float _supplyLeft;
    private bool _consuming;

    public event EventHandler StartedConsumption;

    public event EventHandler StoppedConsumption;

    public Inventory Inventory { get; private set; }

    [Inject]
    public void InjectDependencies(IGoodService goodService, DayNightCycle dayNightCycle)
    {
      _goodService = goodService;
      _dayNightCycle = dayNightCycle;
    }

    private void Awake()
    {
      _good = _goodService.GetGood(Good);
      Inventory = GetComponent<Inventory>();
      InventoryInitializer inventoryInitializer = new(_goodService, Inventory, Capacity, InventoryComponentName);
      inventoryInitializer.HasPublicInput();
      // The only allowed good is _good, with a per-good limit equal to the total Capacity.
      inventoryInitializer.AddAllowedGood(new StorableGoodAmount(StorableGood.CreateAsTakeable(_good), Capacity));
      inventoryInitializer.Initialize();
      // Starts disabled; only OnEnterFinishedState turns it on.
      enabled = false;
    }

    public void OnEnterFinishedState()
    {
      Inventory.Enable();
      enabled = true;
    }

    public void OnExitFinishedState()
    {
      Inventory.Disable();
      enabled = false;
      SetConsuming(false);
    }

    public override void Tick()
    {
      // A new unit is taken only once the last one is spent, so at most one unit is drawn per
      // tick. Any overshoot carries over: a leftover of -0.1 becomes 0.9 after the take.
      if (_supplyLeft <= 0 && Inventory.AmountInStock(_good) > 0)
      {
        Inventory.Take(new GoodAmount(_good, 1));
        _supplyLeft += 1;
      }
      SetConsuming(_supplyLeft > 0);
      if (_consuming)
      {
        // Hours elapsed this tick times the rate. For example, a GoodPerHour of 0.5 and a tick of
        // 1/240 day (0.1 hour) burn 0.05, so one unit lasts 20 ticks.
        _supplyLeft -= GoodPerHour * _dayNightCycle.FixedDeltaTimeInDays * HoursPerDay;
      }
    }

    private void SetConsuming(bool consuming)
    {
      // Events fire only on a change, so a steady state raises nothing on each tick.
      if (_consuming != consuming)
      {
        _consuming = consuming;
        (consuming ? StartedConsumption : StoppedConsumption)?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
