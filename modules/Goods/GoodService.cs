/*
 * Loads the full good list once, at construction, from the Goods/Goods JSON text resource, and
 * answers every lookup from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Timberborn.Goods
{
  internal class GoodService : IGoodService
  {
    private static readonly string GoodsPath = "Goods/Goods";
    private readonly List<GoodSpecification> _goods;

    public GoodService()
    {
      _goods = JsonConvert.DeserializeObject<List<GoodSpecification>>(Resources.Load<TextAsset>(GoodsPath).text);
    }

    /// <summary>
    /// Linear search by exact id: for a duplicate id the first match wins, and an unknown id throws
    /// ArgumentException.
    /// </summary>
    public GoodSpecification GetGood(string goodId) =>
      _goods.FirstOrDefault(good => good.Id == goodId) ?? throw new ArgumentException($"Unknown good: {goodId}");

    public IEnumerable<GoodSpecification> GetGoodSpecifications() => _goods;
  }
}
