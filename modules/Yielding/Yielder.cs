/*
 * Holds a finite stock of one good. Awake sets the stock to YieldAmount, and DecreaseYield takes
 * at most what remains, reporting the amount actually taken through YieldDecreased. IsYielding
 * becomes true only through EnableYielding while stock is left, and turns false once the stock
 * reaches zero.
 */
using System;
using Bindito.Core;
using Timberborn.Goods;
using UnityEngine;

namespace Timberborn.Yielding
{
  public class Yielder : MonoBehaviour
  {
    public string YieldGoodId;
    public int YieldAmount;

    private IGoodService _goodService;
    private int _amountLeft;

    public event EventHandler<GoodAmount> YieldDecreased;

    public bool IsYielding { get; private set; }

    public GoodAmount Yield => new(_goodService.GetGood(YieldGoodId), _amountLeft);

    [Inject]
    public void InjectDependencies(IGoodService goodService)
    {
      _goodService = goodService;
    }

    private void Awake()
    {
      _amountLeft = YieldAmount;
    }

    public void EnableYielding() => IsYielding = _amountLeft > 0;

    public void DecreaseYield(int amount)
    {
      // For example, with 3 left, DecreaseYield(5) takes 3, leaves 0, clears IsYielding and
      // reports 3.
      int decreased = Math.Min(amount, _amountLeft);
      _amountLeft -= decreased;
      IsYielding &= _amountLeft > 0;
      YieldDecreased?.Invoke(this, new GoodAmount(_goodService.GetGood(YieldGoodId), decreased));
    }
  }
}
