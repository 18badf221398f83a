/*
 * Checks how a Navigator picks its starting point and how an Accessible measures straight-line
 * paths. The first test places one navigator over a building's Accessible, then changes the
 * accesses, blocking and enabling between calls, because CurrentAccessOrPosition reads them afresh
 * each time. The second test builds two bare Accessibles and checks the distance and reachability
 * between them.
 */
using Bindito.Unity;
using Example;
using Timberborn.BlockSystem;
using Timberborn.CharacterNavigation;
using Timberborn.Coordinates;
using Timberborn.Navigation;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class CharacterNavigationTests
  {
    [Fact]
    public void NavigatorStartsAtSingleUnblockedAccessElseAtItsPosition()
    {
      var scene = GameScene.Start();
      var building = scene.Get<BlockObjectFactory>().Create(BlockSystemTests.BlockPrefab(typeof(Accessible)), new Vector3Int(2, 3, 1), Orientation.Cw0);
      var accessible = building.GetComponent<Accessible>();
      var access = new Vector3(2.5f, 1, 2.5f);
      accessible.SetAccesses(new[] { access });
      var navigator = scene.Get<IInstantiator>().AddComponent<Navigator>(new GameObject());
      var position = navigator.transform.position = new Vector3(2.5f, 1.2f, 3.5f);
      // A single unblocked, enabled access wins over the navigator's own position.
      Assert.Equal(access, navigator.CurrentAccessOrPosition());

      accessible.SetBlocked(true);
      Assert.Equal(position, navigator.CurrentAccessOrPosition());
      accessible.SetBlocked(false);
      // A duplicated access counts as two, so no single access is chosen and the position is
      // returned.
      accessible.SetAccesses(new[] { access, access });
      Assert.Equal(position, navigator.CurrentAccessOrPosition());
      accessible.SetAccesses(new[] { access });
      accessible.enabled = false;
      Assert.Equal(position, navigator.CurrentAccessOrPosition());
      accessible.enabled = true;
      // One unit higher, the navigator no longer resolves to the building, so its raw position
      // comes back.
      navigator.transform.position = position + Vector3.up;
      Assert.Equal(position + Vector3.up, navigator.CurrentAccessOrPosition());
    }

    [Fact]
    public void PathsAreStraightLinesFromTheFirstUnblockedAccess()
    {
      GameScene.Start();
      var (from, to) = (new GameObject().AddComponent<Accessible>(), new GameObject().AddComponent<Accessible>());
      from.SetAccesses(new[] { Vector3.zero, Vector3.one });
      to.SetAccesses(new[] { new Vector3(3, 4, 0) });

      Assert.True(from.FindPathFromRoadToTerrainCachedAtThis(to, out var distance));
      // Distance runs from the first access, Vector3.zero, to (3, 4, 0): sqrt(9 + 16) = 5.
      Assert.Equal(5f, distance);
      to.SetBlocked(true);
      // A blocked target and a null target are both unreachable.
      Assert.False(from.IsReachableCachedAtThis(to) || from.IsReachableCachedAtThis(null));
      from.SetBlocked(true);
      // A blocked source finds no path, even to a plain point.
      Assert.False(from.FindPathFromRoadToTerrainCachedAtThis(Vector3.one, out _));
    }
  }
}
