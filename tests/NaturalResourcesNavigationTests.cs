/*
 * Checks that a natural resource's destination provider has no destination until the first frame.
 * After that it gives a position destination at the block's centre, shifted by the coordinates
 * offset.
 */
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.NaturalResources;
using Timberborn.NaturalResourcesNavigation;
using Timberborn.WalkingSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class NaturalResourcesNavigationTests
  {
    [Fact]
    public void DestinationIsGroundedCentreMovedByOffsetOnceStarted()
    {
      var scene = GameScene.Start();
      var prefab = BlockSystemTests.BlockPrefab(typeof(NaturalResource), typeof(CoordinatesOffseter));
      prefab.GetComponent<CoordinatesOffseter>().CoordinatesOffset = new Vector2Int(1, 2);
      var provider = scene.Get<BlockObjectFactory>().Create(prefab, new Vector3Int(3, 4, 1), Orientation.Cw0)
        .GetComponent<NaturalResourceDesinationProvider>();
      Assert.Null(provider.Destination);

      scene.RunFrames(1);

      var destination = Assert.IsType<PositionDestination>(provider.Destination);
      // Block (3,4,1) plus offset (1,2) gives (4,6); centred, that is x 4.5 and z 6.5, with the
      // block's z of 1 as the height and a radius of 0.5.
      Assert.Equal((new Vector3(4.5f, 1, 6.5f), 0.5f), (destination.Position, destination.Radius));
    }
  }
}
