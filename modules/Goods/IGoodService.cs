/*
 * Looks up goods by id and lists every good specification.
 */
using System.Collections.Generic;

namespace Timberborn.Goods
{
  public interface IGoodService
  {
    GoodSpecification GetGood(string goodId);

    IEnumerable<GoodSpecification> GetGoodSpecifications();
  }
}
