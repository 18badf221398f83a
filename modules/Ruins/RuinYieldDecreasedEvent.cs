/*
 * Event payload carrying the goods amount by which a ruin's yield dropped.
 */
using Timberborn.Goods;

namespace Timberborn.Ruins
{
  public class RuinYieldDecreasedEvent
  {
    public RuinYieldDecreasedEvent(GoodAmount decreasedAmount)
    {
      DecreasedAmount = decreasedAmount;
    }

    public GoodAmount DecreasedAmount { get; }
  }
}
