/*
 * Tests the goods UI helpers against a scene's good service: plural names and amount text from
 * GoodDescriber, the item element GoodItemFactory builds, and rejection of an unknown good id.
 */
using System;
using Example;
using Timberborn.Goods;
using Timberborn.GoodsUI;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class GoodsUITests
  {
    /// <summary>
    /// xUnit creates a new class instance per test, so each test runs against its own scene.
    /// </summary>
    private readonly GameScene _scene = GameScene.Start();

    private GoodSpecification Good(string id) => _scene.Get<IGoodService>().GetGood(id);

    [Fact]
    public void DescriberGivesPluralNameAndFormattedAmount()
    {
      var describer = _scene.Get<GoodDescriber>();

      Assert.Equal("Carrots", describer.Describe(Good("Carrot")));
      Assert.Equal("3 Carrots", describer.Describe(new GoodAmount(Good("Carrot"), 3)));
    }

    [Fact]
    public void ItemFactoryMakesBorderedItemWithAmountIconAndName()
    {
      var log = Good("Log");

      // The item's child elements are found by name: "Amount", "Icon" and "Description".
      var item = _scene.Get<GoodItemFactory>().Create(new GoodAmount(log, 5));

      Assert.Equal("5", item.Q<Label>("Amount").text);
      Assert.Same(log.Icon, item.Q<Image>("Icon").sprite);
      Assert.Equal("Log", item.Q<Label>("Description").text);
    }

    [Fact]
    public void UnknownGoodIsRefused()
    {
      // "Stone" is not among the scene's goods, so the lookup must throw ArgumentException.
      Assert.Throws<ArgumentException>(() => Good("Stone"));
    }
  }
}
