/*
 * Runs a distribution post. It owns routes that carry a good to drop-off points, keeps an
 * inventory that accepts every good up to Capacity, and reports when routes start or stop having
 * an instant problem. Each route is registered on both of its ends, so adding and removing routes
 * must go through this class. The component is enabled only while its building is finished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Bindito.Core;
using Timberborn.ConstructibleSystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.TickSystem;

namespace Timberborn.DistributionSystem
{
  public class DistributionPost : TickableComponent, IFinishedStateListener
  {
    private static readonly string InventoryComponentName = "DistributionPost";

    public int MaxRoutes;
    public int Capacity;
    private readonly List<DistributionRoute> _distributionRoutes = new();
    /// <summary>
    /// Routes flagged as having a problem at the last check; Tick and RemoveRoute compare against
    /// this set to decide whether to raise RouteInstantProblemToggled.
    /// </summary>
    private readonly HashSet<DistributionRoute> _routesWithProblem = new();
    private IGoodService _goodService;
    private DistrictBuilding _districtBuilding;

    public event EventHandler RouteInstantProblemToggled;

    public ReadOnlyCollection<DistributionRoute> DistributionRoutes { get; private set; }

    public Inventory Inventory { get; private set; }

    public DistrictCenter InstantDistrict => _districtBuilding.InstantDistrict;

    /// <summary>
    /// True when the post itself belongs to an instant district, through Unity's object-to-bool
    /// conversion.
    /// </summary>
    public bool CanCompleteAnyRouteInstant => InstantDistrict;

    [Inject]
    public void InjectDependencies(IGoodService goodService)
    {
      _goodService = goodService;
    }

    private void Awake()
    {
      _districtBuilding = GetComponent<DistrictBuilding>();
      DistributionRoutes = _distributionRoutes.AsReadOnly();
      // This runs in Awake, so _goodService must already be injected; the component then starts
      // disabled until the finished state enables it.
      InitializeInventory();
      enabled = false;
    }

    public void OnEnterFinishedState()
    {
      enabled = true;
    }

    public void OnExitFinishedState()
    {
      enabled = false;
    }

    public bool CanCompleteRoute(DropOffPoint dropOffPoint) => dropOffPoint.InstantDistrict;

    public void AddRoute(DropOffPoint dropOffPoint, GoodSpecification good)
    {
      DistributionRoute route = new(this, dropOffPoint, good);
      _distributionRoutes.Add(route);
      dropOffPoint.AddRoute(route);
    }

    public void RemoveRoute(DistributionRoute route)
    {
      _distributionRoutes.Remove(route);
      route.End.RemoveRoute(route);
      // Removing a flagged route changes the problem state, so listeners are told about it.
      if (_routesWithProblem.Remove(route))
      {
        RouteInstantProblemToggled?.Invoke(this, EventArgs.Empty);
      }
    }

    public override void Tick()
    {
      bool toggled = false;
      foreach (DistributionRoute route in _distributionRoutes)
      {
        // Add and Remove return true only when membership changes, and |= checks every route; a
        // route newly in trouble fires one event, and one that stays in trouble fires none.
        toggled |= route.HasProblemInstant ? _routesWithProblem.Add(route) : _routesWithProblem.Remove(route);
      }
      if (toggled)
      {
        RouteInstantProblemToggled?.Invoke(this, EventArgs.Empty);
      }
    }

    private void InitializeInventory()
    {
      Inventory = GetComponent<Inventory>();
      InventoryInitializer inventoryInitializer = new(_goodService, Inventory, Capacity, InventoryComponentName);
      foreach (GoodSpecification good in _goodService.GetGoodSpecifications())
      {
        inventoryInitializer.AddAllowedGood(new StorableGoodAmount(StorableGood.CreateAsTakeable(good), Capacity));
      }
      inventoryInitializer.Initialize();
    }
  }
}
