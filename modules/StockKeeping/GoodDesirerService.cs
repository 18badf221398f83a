/*
 * Shared registry of the GoodDesirers that currently lack goods; each GoodDesirer adds or removes
 * itself on every state update, and labor behaviors read it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Timberborn.StockKeeping
{
  public class GoodDesirerService
  {
    private readonly HashSet<GoodDesirer> _goodDesirersLackingGoods = new();
    
    public bool AnyLackingGoods => _goodDesirersLackingGoods.Count > 0;

    /// <summary>
    /// Destroyed desirers fail Unity's implicit bool check and are skipped.
    /// </summary>
    public IEnumerable<GoodDesirer> GoodDesirersLackingGoods => 
      _goodDesirersLackingGoods.Where(desirer => desirer);

    public void Add(GoodDesirer goodDesirer) => 
      _goodDesirersLackingGoods.Add(goodDesirer);

    public void Remove(GoodDesirer goodDesirer) => 
      _goodDesirersLackingGoods.Remove(goodDesirer);
  }
}
