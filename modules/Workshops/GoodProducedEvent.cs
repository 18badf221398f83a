/*
 * A read-only message with the goods and science points of one production, which ProduceExecutor
 * posts on the event bus.
 */
using System.Collections.Generic;
using Timberborn.Goods;

namespace Timberborn.Workshops
{
  public class GoodProducedEvent
  {
    public GoodProducedEvent(IEnumerable<GoodAmount> producedGoods, int producedScience)
    {
      ProducedGoods = producedGoods;
      ProducedScience = producedScience;
    }

    public IEnumerable<GoodAmount> ProducedGoods { get; }

    public int ProducedScience { get; }
  }
}
