/*
 * Holds a target amount per good for a building's inventory and tracks whether any target is
 * unmet. UpdateState recomputes LacksDesiredGoods and mirrors it into the shared
 * GoodDesirerService set. It runs on every target change, inventory change, block or unblock,
 * emptying change, and on entering the finished state. Initialize must supply the amount provider
 * and inventory before InitializeEntity or OnEnterFinishedState, since both read Inventory.
 * Targets are saved as a list of good amounts; once loaded, they take the place of the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.Buildings;
using Timberborn.ConstructibleSystem;
using Timberborn.Emptying;
using Timberborn.EntitySystem;
using Timberborn.Goods;
using Timberborn.GameDistricts;
using Timberborn.InventorySystem;
using Timberborn.Persistence;
using UnityEngine;

namespace Timberborn.StockKeeping
{
  public class GoodDesirer : MonoBehaviour, IFinishedStateListener, IPersistentEntity, IInitializableEntity
  {
    private static readonly ComponentKey GoodDesirerKey = new("GoodDesirer");
    private static readonly ListKey<GoodAmount> DesiredGoodsKey = new("DesiredGoods");
    /// <summary>
    /// Only nonzero targets are kept: setting a target to 0 removes the entry, and a missing good
    /// reads as 0.
    /// </summary>
    private readonly Dictionary<GoodSpecification, int> _desiredGoods = new();
    private GoodDesirerService _goodDesirerService;
    private IAmountProvider _amountProvider;
    private BlockableBuilding _blockableBuilding;
    private Emptiable _emptiable;
    private DistrictBuilding _districtBuilding;
    private bool _loaded;

    public bool LacksDesiredGoods { get; private set; }

    public Inventory Inventory { get; private set; }

    [Inject]
    public void InjectDependencies(GoodDesirerService goodDesirerService) =>
      _goodDesirerService = goodDesirerService;

    private void Awake()
    {
      // Stays disabled until the building is finished, so UpdateState reports no lack and keeps
      // the desirer out of the service during loading and construction.
      enabled = false;
      _blockableBuilding = GetComponent<BlockableBuilding>();
      _emptiable = GetComponent<Emptiable>();
      _districtBuilding = GetComponent<DistrictBuilding>();
    }

    public void InitializeEntity()
    {
      // Defaults are applied only when nothing was loaded, so saved targets are kept.
      if (!_loaded)
        SetDefaultValues();
      UpdateState();
    }
    
    public void Initialize(IAmountProvider amountProvider, Inventory inventory)
    {
      _amountProvider = amountProvider;
      Inventory = inventory;
    }

    public int AvailableAmountAsGiver(GoodSpecification goodSpecification) =>
      _amountProvider.UnreservedAmountInStock(goodSpecification);

    /// <summary>
    /// Counts stock already present plus capacity reserved for incoming deliveries, so goods on
    /// their way count as held.
    /// </summary>
    public int AvailableAmountAsTaker(GoodSpecification goodSpecification) =>
      _amountProvider.AmountInStock(goodSpecification) + _amountProvider.ReservedCapacity(goodSpecification);
    
    public int DesiredAmount(GoodSpecification goodSpecification) => 
      _desiredGoods.ContainsKey(goodSpecification) ? _desiredGoods[goodSpecification] : 0;

    /// <summary>
    /// Clamped at 0: a target of 40 with 30 stored and 15 incoming gives 0, not -5.
    /// </summary>
    public int LackingAmount(GoodSpecification goodSpecification) => 
      Math.Max(DesiredAmount(goodSpecification) - AvailableAmountAsTaker(goodSpecification), 0);

    /// <summary>
    /// Appends each good whose target is unmet and of which the district holds unreserved stock. It
    /// does not clear the list, and adds nothing when the building has no district.
    /// </summary>
    public void LackingGoods(List<GoodSpecification> lackingGoods)
    {
      var districtCenter = _districtBuilding.District;
      if (districtCenter)
      {
        var districtGoods = districtCenter.GetComponent<DistrictGoods>();
        foreach (var (goodSpecification, desiredAmount) in _desiredGoods)
        {
          if (districtGoods.HasUnreservedAmountInStock(goodSpecification) && 
              IsLacking(goodSpecification, desiredAmount))
            lackingGoods.Add(goodSpecification);
        }
      }
    }

    /// <summary>
    /// A value of 0 deletes the target instead of storing it.
    /// </summary>
    public void SetDesiredAmount(GoodSpecification goodSpecification, int value)
    {
      if (value == 0)
        _desiredGoods.Remove(goodSpecification);
      else
        _desiredGoods[goodSpecification] = value;
      UpdateState();
    }

    public void RemoveDesiredAmount(IEnumerable<GoodSpecification> goodSpecifications)
    {
      foreach (var goodSpecification in goodSpecifications)
        SetDesiredAmount(goodSpecification, 0);
    }

    public void OnEnterFinishedState()
    {
      enabled = true;
      _blockableBuilding.BuildingUnblocked += OnEvent;
      _blockableBuilding.BuildingBlocked += OnEvent;
      Inventory.InventoryChanged += OnInventoryChanged;
      _emptiable.EmptiableChanged += OnEvent;
      UpdateState();
    }

    /// <summary>
    /// Clears the flag and leaves the service before unsubscribing, so a building that is no longer
    /// finished is not offered to haulers.
    /// </summary>
    public void OnExitFinishedState()
    {
      enabled = false;
      LacksDesiredGoods = false;
      _goodDesirerService.Remove(this);
      _blockableBuilding.BuildingUnblocked -= OnEvent;
      _blockableBuilding.BuildingBlocked -= OnEvent;
      Inventory.InventoryChanged -= OnInventoryChanged;
      _emptiable.EmptiableChanged -= OnEvent;
    }

    public void SetDefaultDesiredValues()
    {
      SetDefaultValues();
      UpdateState();
    }

    public void Save(IEntitySaver entitySaver)
    {
      var component = entitySaver.GetComponent(GoodDesirerKey);
      var desiredGoods = _desiredGoods.Select(pair => new GoodAmount(pair.Key, pair.Value));
      component.Set(DesiredGoodsKey, desiredGoods.ToList());
    }
    
    public void Load(IEntityLoader entityLoader)
    {
      foreach (var goodAmount in entityLoader.GetComponent(GoodDesirerKey).Get(DesiredGoodsKey))
        SetDesiredAmount(goodAmount.GoodSpecification, goodAmount.Amount);
      _loaded = true;
    }

    /// <summary>
    /// Goods are only wanted into an inventory that is not full, not marked for emptying and not
    /// blocked.
    /// </summary>
    private bool AcceptsGoods => !Inventory.IsFull && 
                                 !_emptiable.IsMarkedForEmptying && 
                                 _blockableBuilding.IsUnblocked;

    private void OnInventoryChanged(object sender, InventoryChangedEventArgs e) => 
      UpdateState();

    private void OnEvent(object sender, EventArgs e) => 
      UpdateState();

    private void UpdateState()
    {
      // enabled is tested first, so AcceptsGoods, which reads Inventory, is not evaluated before
      // the finished state.
      LacksDesiredGoods = enabled && AcceptsGoods && IsLackingGoods();
      if (LacksDesiredGoods)
        _goodDesirerService.Add(this);
      else
        _goodDesirerService.Remove(this);
    }

    private bool IsLackingGoods() => 
      _desiredGoods.Any(pair => IsLacking(pair.Key, pair.Value));

    /// <summary>
    /// A good is lacking when at least one unit of unreserved capacity is free and the amount held
    /// plus incoming is below the target.
    /// </summary>
    private bool IsLacking(GoodSpecification desiredGood, int desiredAmount) =>
      Inventory.HasUnreservedCapacity(new GoodAmount(desiredGood, 1)) && 
      AvailableAmountAsTaker(desiredGood) < desiredAmount;

    private void SetDefaultValues()
    {
      var storableGoodAmountList = Inventory.AllowedGoods.ToList();
      // Splits capacity evenly over the allowed goods and rounds up to a multiple of 10: capacity
      // 100 with 3 goods gives 33.3, so each good gets 40.
      var defaultDesiredAmount = Math.Ceiling((Inventory.Capacity / (float) storableGoodAmountList.Count / 10f)) * 10.0;
      foreach (var storableGoodAmount in storableGoodAmountList)
        _desiredGoods[storableGoodAmount.StorableGood.GoodSpecification] = (int) defaultDesiredAmount;
    }
  }
}
