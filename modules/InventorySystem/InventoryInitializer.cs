/*
 * Collects an inventory's settings and applies them in one Initialize call: the public input and
 * output flags, the allowed goods and the toggleable disallowers. Every Has and Add call must come
 * before Initialize, because the collected values are only read there. Initialize also makes sure
 * the inventory's game object carries an Inventories component.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.Goods;

namespace Timberborn.InventorySystem
{
  public class InventoryInitializer
  {
    private readonly IGoodService _goodService;
    private readonly Inventory _inventory;
    private readonly int _capacity;
    private readonly string _componentName;
    /// <summary>
    /// Duplicates are not filtered, so adding the same good twice lists it twice.
    /// </summary>
    private readonly List<StorableGoodAmount> _allowedGoods = new();
    private readonly List<ToggleableGoodDisallower> _goodDisallowers = new();
    private bool _isPublicInput;
    private bool _isPublicOutput;

    public InventoryInitializer(IGoodService goodService, Inventory inventory, int capacity, string componentName)
    {
      _goodService = goodService;
      _inventory = inventory;
      _capacity = capacity;
      _componentName = componentName;
    }

    public void HasPublicInput()
    {
      _isPublicInput = true;
    }

    public void HasPublicOutput()
    {
      _isPublicOutput = true;
    }

    public void AddAllowedGood(StorableGoodAmount storableGoodAmount)
    {
      _allowedGoods.Add(storableGoodAmount);
    }

    /// <summary>
    /// Allows every good whose container matches, each with an amount equal to the whole capacity;
    /// with capacity 50, each matching good gets 50.
    /// </summary>
    public void AddAllowedContainer(GoodContainer goodContainer)
    {
      foreach (GoodSpecification good in _goodService.GetGoodSpecifications().Where(good => good.GoodContainer == goodContainer))
      {
        _allowedGoods.Add(new StorableGoodAmount(StorableGood.CreateAsTakeable(good), _capacity));
      }
    }

    public void AddGoodDisallower(ToggleableGoodDisallower goodDisallower)
    {
      _goodDisallowers.Add(goodDisallower);
    }

    public void Initialize()
    {
      _inventory.Initialize(_componentName, _capacity, _allowedGoods, _isPublicInput, _isPublicOutput, _goodDisallowers);
      // The component is added only when it is missing, so several inventories on one game object
      // share a single Inventories component.
      if (!_inventory.GetComponent<Inventories>())
      {
        _inventory.gameObject.AddComponent<Inventories>();
      }
    }
  }
}
