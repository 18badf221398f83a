/*
 * Holds a building's goods as counts per good, within a total capacity and a per-good limit, and
 * tracks reserved stock and reserved capacity separately. The owner calls Initialize with its
 * settings; Enable then registers the inventory with InventoryService, while Disable and
 * destruction remove it. Give checks both limits and throws when either is exceeded, whereas Take
 * and the reserve methods only adjust counts. Every change raises InventoryChanged. Stock is saved
 * under the component key and loaded back through Give.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.Goods;
using Timberborn.Persistence;
using UnityEngine;

namespace Timberborn.InventorySystem
{
  public class Inventory : MonoBehaviour, IAmountProvider, IPersistentEntity
  {
    private static readonly ListKey<GoodAmount> StorageKey = new("Storage");
    /// <summary>
    /// Counts per good. A good never stays in these maps with a count of zero, because Add removes
    /// any entry that reaches zero.
    /// </summary>
    private readonly Dictionary<GoodSpecification, int> _stock = new();
    private readonly Dictionary<GoodSpecification, int> _reservedStock = new();
    /// <summary>
    /// Reserved space per good. Its sum also reduces the free total capacity in UnreservedCapacity.
    /// </summary>
    private readonly Dictionary<GoodSpecification, int> _reservedCapacity = new();
    private readonly List<StorableGoodAmount> _allowedGoods = new();
    /// <summary>
    /// Any disallower that disallows a good drops that good's unreserved capacity to zero.
    /// </summary>
    private readonly List<ToggleableGoodDisallower> _goodDisallowers = new();
    private InventoryService _inventoryService;
    private ComponentKey _inventoryKey;

    public event EventHandler<InventoryChangedEventArgs> InventoryChanged;

    public int Capacity { get; private set; }

    public bool IsPublicInput { get; private set; }

    public bool IsPublicOutput { get; private set; }

    public IEnumerable<StorableGoodAmount> AllowedGoods => _allowedGoods;

    public IEnumerable<GoodSpecification> OutputGoods =>
      _allowedGoods.Select(allowedGood => allowedGood.StorableGood.GoodSpecification);

    public IEnumerable<GoodAmount> Stock => _stock.Select(pair => new GoodAmount(pair.Key, pair.Value));

    public int TotalAmountInStock => _stock.Values.Sum();

    public bool IsEmpty => TotalAmountInStock == 0;

    public bool IsFull => TotalAmountInStock >= Capacity;

    [Inject]
    public void InjectDependencies(InventoryService inventoryService)
    {
      _inventoryService = inventoryService;
    }

    /// <summary>
    /// Starts disabled; only Enable turns it on and registers it with InventoryService.
    /// </summary>
    private void Awake()
    {
      enabled = false;
    }

    private void OnDestroy()
    {
      _inventoryService.Remove(this);
    }

    internal void Initialize(string componentName, int capacity, IEnumerable<StorableGoodAmount> allowedGoods,
                             bool isPublicInput, bool isPublicOutput, IEnumerable<ToggleableGoodDisallower> goodDisallowers)
    {
      // The key names the saved component, so Save and Load need Initialize to have run first.
      _inventoryKey = new ComponentKey(componentName);
      Capacity = capacity;
      // AddRange appends, so a second Initialize would add the allowed goods and disallowers
      // again.
      _allowedGoods.AddRange(allowedGoods);
      IsPublicInput = isPublicInput;
      IsPublicOutput = isPublicOutput;
      _goodDisallowers.AddRange(goodDisallowers);
    }

    public void Enable()
    {
      enabled = true;
      _inventoryService.Add(this);
    }

    public void Disable()
    {
      enabled = false;
      _inventoryService.Remove(this);
    }

    public void Save(IEntitySaver entitySaver) => entitySaver.GetComponent(_inventoryKey).Set(StorageKey, Stock);

    /// <summary>
    /// Goes through Give, so loaded stock is checked against the limits and raises InventoryChanged
    /// for each good; the allowed goods must already be set.
    /// </summary>
    public void Load(IEntityLoader entityLoader)
    {
      foreach (GoodAmount goodAmount in entityLoader.GetComponent(_inventoryKey).Get(StorageKey))
      {
        Give(goodAmount);
      }
    }

    public int AmountInStock(GoodSpecification good) => _stock.GetValueOrDefault(good);

    public int ReservedCapacity(GoodSpecification good) => _reservedCapacity.GetValueOrDefault(good);

    /// <summary>
    /// Reserved stock is subtracted from the stock present: 5 in stock with 2 reserved leaves 3.
    /// </summary>
    public int UnreservedAmountInStock(GoodSpecification good) =>
      AmountInStock(good) - _reservedStock.GetValueOrDefault(good);

    /// <summary>
    /// Takes the smaller of the room left for this good and the room left overall, both net of
    /// reserved capacity, and never goes below zero. Example: capacity 10 holding 4 in total, 2 of
    /// them this good, which is allowed up to 5, with 1 reserved for it and 3 reserved in all. Good
    /// room is 5-2-1=2, total room is 10-4-3=3, so the result is 2.
    /// </summary>
    public int UnreservedCapacity(GoodSpecification good)
    {
      if (_goodDisallowers.Any(disallower => disallower.IsDisallowed(good)))
      {
        return 0;
      }
      int goodSpace = AllowedAmount(good) - AmountInStock(good) - ReservedCapacity(good);
      int totalSpace = Capacity - TotalAmountInStock - _reservedCapacity.Values.Sum();
      return Math.Max(Math.Min(goodSpace, totalSpace), 0);
    }

    public bool HasUnreservedCapacity(GoodAmount goodAmount) =>
      UnreservedCapacity(goodAmount.GoodSpecification) >= goodAmount.Amount;

    public void Give(GoodAmount goodAmount)
    {
      GoodSpecification good = goodAmount.GoodSpecification;
      // Unlike UnreservedCapacity, this ignores reservations and disallowers. A good that is not
      // allowed has an allowed amount of 0, so giving any positive amount of it throws.
      int space = Math.Min(AllowedAmount(good) - AmountInStock(good), Capacity - TotalAmountInStock);
      if (goodAmount.Amount > space)
      {
        throw new InvalidOperationException($"{name}: {goodAmount.Amount} {good.Id} is more than the {space} possible");
      }
      Add(_stock, good, goodAmount.Amount);
    }

    public void Take(GoodAmount goodAmount) => Add(_stock, goodAmount.GoodSpecification, -goodAmount.Amount);

    /// <summary>
    /// Internal, so reservations reach the inventory through GoodReserver or other code in this
    /// assembly.
    /// </summary>
    internal void ReserveStock(GoodAmount goodAmount) =>
      Add(_reservedStock, goodAmount.GoodSpecification, goodAmount.Amount);

    internal void ReserveCapacity(GoodAmount goodAmount) =>
      Add(_reservedCapacity, goodAmount.GoodSpecification, goodAmount.Amount);

    /// <summary>
    /// Per-good limit taken from the first matching allowed entry; 0 for a good that is not
    /// allowed.
    /// </summary>
    private int AllowedAmount(GoodSpecification good) =>
      _allowedGoods.FirstOrDefault(allowedGood => allowedGood.StorableGood.GoodSpecification == good)?.Amount ?? 0;

    /// <summary>
    /// Shared by stock and both reservation maps, so the event also fires on reservation changes
    /// and on a zero amount.
    /// </summary>
    private void Add(Dictionary<GoodSpecification, int> amounts, GoodSpecification good, int amount)
    {
      int newAmount = amounts.GetValueOrDefault(good) + amount;
      // Dropping entries that reach zero keeps goods with no stock out of Stock and out of the
      // saved storage.
      if (newAmount == 0)
      {
        amounts.Remove(good);
      }
      else
      {
        amounts[good] = newAmount;
      }
      InventoryChanged?.Invoke(this, new InventoryChangedEventArgs());
    }
  }
}
