/*
 * Checks that YieldDescriber renders a good amount as a labelled line followed by the effect lines
 * of that good.
 */
using System;
using Example;
using Timberborn.Goods;
using Timberborn.YieldingUI;
using Xunit;

namespace Tests
{
  public class YieldingUITests
  {
    [Fact]
    public void DescribesActionAndYieldThenTheGoodsEffects()
    {
      var scene = GameScene.Start();
      var water = scene.Get<IGoodService>().GetGood("Water");

      var description = scene.Get<YieldDescriber>().Describe(new GoodAmount(water, 2), "Yield");

      // The trailing empty entry means the description ends with a newline.
      Assert.Equal(new[] { "Yield: 2 Water", "Thirst +0.3", "" }, description.Split(Environment.NewLine));
    }
  }
}
