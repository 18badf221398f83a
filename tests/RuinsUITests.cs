/*
 * Tests the yield text of ruins, the marker position, and the yield status given to scavengers.
 * RuinPrefab, also used by other tests, makes a block prefab whose yielder gives the requested
 * amount of logs.
 */
using System;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.Rendering;
using Timberborn.Ruins;
using Timberborn.Yielding;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class RuinsUITests
  {
    private readonly GameScene _scene = GameScene.Start();

    internal static BlockObject RuinPrefab(int amount)
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(Yielder), typeof(Ruin));
      var yielder = prefab.GetComponent<Yielder>();
      (yielder.YieldGoodId, yielder.YieldAmount) = ("Log", amount);
      return prefab;
    }

    private GameObject Ruin(int amount) =>
      _scene.Get<BlockObjectFactory>().Create(RuinPrefab(amount), new Vector3Int(3, 4, 1), Orientation.Cw0);

    [Fact]
    public void StateFollowsRemainingYieldAndStopsYieldingWhenExhausted()
    {
      var ruin = Ruin(5);
      var yielder = ruin.GetComponent<Ruin>().Yielder;
      var describer = _scene.Get<EntityStateDescriptionService>();
      // The state text ends with Environment.NewLine.
      Assert.Equal("Yield when scavenged: 5 Logs" + Environment.NewLine, describer.Describe(ruin));
      yielder.DecreaseYield(2);
      Assert.Equal("Yield when scavenged: 3 Logs" + Environment.NewLine, describer.Describe(ruin));
      Assert.True(yielder.IsYielding);
      // Taking 4 from 3 leaves 0, not a negative amount, and the ruin stops yielding.
      yielder.DecreaseYield(4);
      Assert.Equal((0, false), (yielder.Yield.Amount, yielder.IsYielding));
    }

    [Fact]
    public void MarkerMovesToTheRuinWhenItsModelIsUpdated()
    {
      var ruin = Ruin(1);
      // The ruin is placed at (3,4,1), so a zero position would mean the model was never moved;
      // the marker must match the transform.
      Assert.NotEqual(Vector3.zero, ruin.transform.position);
      Assert.Equal(ruin.transform.position, ruin.GetComponent<MarkerPosition>().Position);
    }

    [Fact]
    public void ScavengersGetYieldStatus()
    {
      var scavenger = _scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(Scavenger)));
      // Instantiating a Scavenger is expected to give it a YieldStatus component.
      Assert.NotNull(scavenger.GetComponent<YieldStatus>());
    }
  }
}
