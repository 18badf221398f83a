/*
 * Each tick, counts down a resource's remaining days while no moisturizer covers its tile, marks
 * it dry meanwhile, and kills it when the count reaches zero. Any moisture resets the count in
 * full.
 */
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.SoilMoistureSystem;
using Timberborn.TickSystem;
using Timberborn.TimeSystem;
using UnityEngine;

namespace Timberborn.NaturalResourcesMoisture
{
  public class WateredLivingNaturalResource : TickableComponent
  {
    public float DaysToDieDry;

    private ISoilMoistureService _soilMoistureService;
    private DayNightCycle _dayNightCycle;
    private BlockObject _blockObject;
    private DryObject _dryObject;
    private LivingNaturalResource _livingNaturalResource;

    public float DaysLeft { get; private set; }

    public bool DriedOut { get; private set; }

    [Inject]
    public void InjectDependencies(ISoilMoistureService soilMoistureService, DayNightCycle dayNightCycle)
    {
      _soilMoistureService = soilMoistureService;
      _dayNightCycle = dayNightCycle;
    }

    private void Awake()
    {
      _blockObject = GetComponent<BlockObject>();
      _dryObject = GetComponent<DryObject>();
      _livingNaturalResource = GetComponent<LivingNaturalResource>();
      // DaysToDieDry must be set before Awake, since it is copied here only once.
      DaysLeft = DaysToDieDry;
    }

    public override void Tick()
    {
      if (_livingNaturalResource.IsDead)
      {
        return;
      }
      var coordinates = _blockObject.Coordinates;
      // Only x and y of the block coordinates select the soil tile.
      if (_soilMoistureService.MoisturizerCount(new Vector2Int(coordinates.x, coordinates.y)) > 0)
      {
        DaysLeft = DaysToDieDry;
        _dryObject.ExitDryState();
        return;
      }
      _dryObject.EnterDryState();
      // Clamped at zero so the equality below holds even when a step overshoots; with 2 days and
      // 0.5 per tick, death comes on the fourth consecutive dry tick.
      DaysLeft = Mathf.Max(0f, DaysLeft - _dayNightCycle.FixedDeltaTimeInDays);
      if (DaysLeft == 0f)
      {
        DriedOut = true;
        _livingNaturalResource.Die();
      }
    }
  }
}
