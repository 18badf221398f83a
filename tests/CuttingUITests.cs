/*
 * Checks the yield text of a cuttable, growable object. The text is hidden while the object grows,
 * shown once it has grown, gone after cutting, and shown as a bulleted section on a preview. The
 * Cuttable helper is shared with other tests and builds a block prefab whose Yielder is set to the
 * given good and amount.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.Cutting;
using Timberborn.CuttingUI;
using Timberborn.EntityPanelSystem;
using Timberborn.Growing;
using Timberborn.Yielding;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class CuttingUITests
  {
    internal static BlockObject Cuttable(string goodId, int amount, params System.Type[] types)
    {
      // Components are added in this order: Yielder, Cuttable, then the extra types.
      var prefab = BlockSystemTests.BlockPrefab(types.Prepend(typeof(Cuttable)).Prepend(typeof(Yielder)).ToArray());
      var yielder = prefab.GetComponent<Yielder>();
      (yielder.YieldGoodId, yielder.YieldAmount) = (goodId, amount);
      return prefab;
    }

    [Fact]
    public void GrownCuttableDescribesItsYieldUntilCutAndPreviewShowsItAsSection()
    {
      var scene = GameScene.Start();
      var prefab = Cuttable("Log", 3, typeof(Growable));
      prefab.GetComponent<Growable>().GrowthTimeInDays = 0.05f;
      var tree = scene.Get<BlockObjectFactory>().Create(prefab, Vector3Int.zero, Orientation.Cw0);
      var describer = scene.Get<EntityStateDescriptionService>();

      Assert.DoesNotContain("Yield", describer.Describe(tree));
      // The test relies on 14 frames being enough to finish 0.05 days of growth.
      scene.RunFrames(14);
      // "Log" with amount 3 is written in the plural as "3 Logs".
      Assert.Equal("Yield when cut: 3 Logs" + System.Environment.NewLine, describer.Describe(tree));
      tree.GetComponent<Cuttable>().Cut();
      // Cutting clears the description but leaves the yield amount at 3.
      Assert.Equal(("", 3), (describer.Describe(tree), tree.GetComponent<Cuttable>().Yield.Amount));
      Assert.Empty(tree.GetComponent<CuttableDescriber>().DescribeEntity());

      var preview = scene.Get<BlockObjectFactory>().CreatePreview(prefab, Vector3Int.zero, Orientation.Cw0);
      var section = Assert.Single(preview.GetComponent<CuttableDescriber>().DescribeEntity());
      // The preview's section carries a bullet and sort order 3.
      Assert.Equal(("• Yield when cut: 3 Logs", 3), (section.Text, section.Order));
    }
  }
}
