/*
 * Checks that a block object with Barrier gets a start-time nav mesh and accessibility components,
 * including high accesses, while a plain block object gets no BlockObjectAccessible.
 */
using Example;
using Timberborn.BlockObjectAccesses;
using Timberborn.BlockSystem;
using Timberborn.BlockSystemNavigation;
using Timberborn.Coordinates;
using Timberborn.WaterBuildings;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class WaterBuildingsNavigationTests
  {
    [Fact]
    public void BarrierGetsNavMeshAndAccesses()
    {
      var factory = GameScene.Start().Get<BlockObjectFactory>();
      var barrier = factory.Create(BlockSystemTests.BlockPrefab(typeof(Barrier)), Vector3Int.zero, Orientation.Cw0);
      var other = factory.Create(BlockSystemTests.BlockPrefab(), Vector3Int.one, Orientation.Cw0);

      Assert.True(barrier.GetComponent<StartableBlockObjectNavMesh>() && barrier.GetComponent<BlockObjectAccessible>()
                  && barrier.GetComponent<HighBlockObjectAccessesAdder>());
      // The plain block object shows that these parts come from Barrier and not from every block
      // object.
      Assert.Null(other.GetComponent<BlockObjectAccessible>());
    }
  }
}
