/*
 * Tests the block system in a started GameScene. The pure BlockCalculations and the
 * specification-to-flags mapping are checked first. After that come the variant service, the
 * placeable list built from bound object collections, and the factory's create, finish, delete and
 * preview paths. Listener logs each state callback into one string, so a single assertion checks
 * both which callbacks fired and their order. The static helpers Prefab, BlockPrefab and Set build
 * inactive template objects and are reused by the other test classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.ConstructibleSystem;
using Timberborn.Coordinates;
using Timberborn.Core;
using Timberborn.EntitySystem;
using UnityEngine;
using Xunit;
using O = Timberborn.BlockSystem.BlockOccupations;

namespace Tests
{
  public class BlockSystemTests
  {
    [Fact]
    public void CalculationsPositionBoundAndPivot()
    {
      // An offset of +1 on x ends up as -1 on y at pivot (5,0,5) under Cw90, and the occupations
      // stay Top.
      var block = BlockCalculations.PositionBlock(new Block(new Vector3Int(1, 0, 0), O.Top), new Vector3Int(5, 0, 5), Orientation.Cw90);
      Assert.Equal((new Vector3Int(5, -1, 5), O.Top), (block.Coordinates, block.Occupations));
      // Bounds returns (min, max) per axis. For (4,3,2) and (-1,1,2) that gives min (-1,1,2) and
      // max (4,3,2).
      Assert.Equal((new Vector3Int(-1, 1, 2), new Vector3Int(4, 3, 2)), BlockCalculations.Bounds(new[] { Block(4, 3, 2), Block(-1, 1, 2) }));
      // With one block at (-1,-2,-3), the upper bound stays at zero even though the only block
      // lies below it.
      Assert.Equal((new Vector3Int(-1, -2, -3), Vector3Int.zero), BlockCalculations.Bounds(new[] { Block(-1, -2, -3) }));
      // An empty input leaves the lower bound at int.MaxValue on every axis, its untouched start
      // value.
      Assert.Equal(new Vector3Int(int.MaxValue, int.MaxValue, int.MaxValue), BlockCalculations.Bounds(new Block[0]).Item1);
      Assert.Equal(new Vector3(2, 3, 3), BlockCalculations.Pivot(new Vector3Int(1, 2, 3), Orientation.Cw180));
    }

    [Fact]
    public void SpecificationsMapToFlags()
    {
      // Listed in the numeric order that Enum.GetValues returns, one expected flag set per
      // specification value.
      var expected = new[] { O.Full, O.None, O.Top | O.Corners, O.Floor | O.Bottom, O.Floor, O.Bottom | O.Top, O.Corners,
                             O.Full & ~O.Corners, O.Full & ~O.Top, O.Top };
      Assert.Equal(expected, Enum.GetValues<BlockOccupationSpecification>().Select(s => s.ToBlockOccupations()));
      // A value outside the declared specifications must throw rather than map to some default.
      Assert.Throws<ArgumentOutOfRangeException>(() => ((BlockOccupationSpecification) 10).ToBlockOccupations());
    }

    [Fact]
    public void VariantServiceShowsFirstOrOneRandomVariantPerGroup()
    {
      // The same setup runs once with base variants and once with random ones. The root named
      // Roof_Variant0 must stay active, and so must Chimney, which has no variant suffix.
      var service = GameScene.Start().Get<BlockObjectVariantService>();
      foreach (var random in new[] { false, true })
      {
        var root = new GameObject("Roof_Variant0");
        var children = new[] { "Roof_Variant1", "Roof_Variant2", "Door_Variant1", "Door_Variant2", "Chimney" }
          .Select(name => new GameObject(name)).ToList();
        children.ForEach(child => child.transform.SetParent(root.transform));
        // Deactivating Roof_Variant1 beforehand shows that base mode turns the first variant back
        // on instead of keeping its earlier state.
        children[0].SetActive(false);
        if (random) service.ActivateRandomVariants(root); else service.ActivateBaseVariants(root);
        var active = children.Select(child => child.activeSelf).ToList();
        // In each group, exactly one of the two variants must be active.
        Assert.True(root.activeSelf && active[4] && active[0] != active[1] && active[2] != active[3]);
        // Only base mode is required to pick the first variant, Variant1, in both groups.
        Assert.True(random || active[0] && active[2]);
      }
    }

    [Fact]
    public void PlaceableServiceListsPlaceablePrefabsOfCollections()
    {
      var collection = new Collection();
      // The test collection is bound as one of possibly many IObjectCollection instances, and the
      // service reads prefabs from it.
      var scene = GameScene.Start(new SceneOptions { Bindings = d => d.MultiBind<IObjectCollection>().ToInstance(collection) });
      var placeable = Prefab(typeof(PlaceableBlockObject));
      // The collection holds a prefab without PlaceableBlockObject, a prefab with it, and that
      // prefab's component itself. The single expected entry shows that only the placeable one
      // counts and that it is not listed twice.
      collection.Objects.AddRange(new UnityEngine.Object[] { Prefab(), placeable, placeable.GetComponent<PlaceableBlockObject>() });
      Assert.Equal(new[] { placeable.GetComponent<PlaceableBlockObject>() }, scene.Get<PlaceableBlockObjectService>().GetAll());
    }

    [Fact]
    public void FactoryPlacesRegistersAndFinishesOnceAndDeleteUnregisters()
    {
      var scene = GameScene.Start();
      var factory = scene.Get<BlockObjectFactory>();
      var blocks = scene.Get<BlockService>();
      // Two specifications, Top then None, make a prefab two blocks long on x.
      var top = BlockPrefab(BlockOccupationSpecification.Top, BlockOccupationSpecification.None);
      var topEntity = factory.Create(top, new Vector3Int(2, 3, 1), Orientation.Cw90);
      // The listener already logs "finished " before MarkAsFinished is called. The later call adds
      // no second entry (see the final log), so entering the finished state happens once.
      // FinishedAt shows that coordinates are already set when the listener is notified.
      var entity = factory.CreateUnfinished(BlockPrefab(typeof(FinishedBlockObject), typeof(Listener)), new Vector3Int(2, 3, 1), Orientation.Cw0);
      Assert.Equal(("finished ", new Vector3Int(2, 3, 1)), (entity.GetComponent<Listener>().Log, entity.GetComponent<Listener>().FinishedAt));
      entity.GetComponent<BlockObject>().MarkAsFinished();

      // Only the Top block counts as occupied; the None block adds no coordinate.
      Assert.Equal(new[] { new Vector3Int(2, 3, 1) }, topEntity.GetComponent<BlockObject>().PositionedBlocks.GetOccupiedCoordinates());
      // Both entities sit on (2,3,1). The Top-only block is not a bottom occupant, so the full
      // block of the second entity is returned.
      Assert.Same(entity, blocks.GetBottomObjectAt(new Vector3Int(2, 3, 1)).gameObject);
      // Grid (2,3,1) becomes world (2.5, 1, 3.5): grid z goes to world y, grid y goes to world z,
      // and half a cell is added on the horizontal axes.
      Assert.Equal(new Vector3(2.5f, 1, 3.5f), entity.GetComponent<BlockObjectCenter>().WorldCenterGrounded);
      scene.Get<EntityService>().Delete(entity);
      // Deleting unregisters the blocks, and the listener then gets the exit callback.
      Assert.Null(blocks.GetBottomObjectAt(new Vector3Int(2, 3, 1)));
      Assert.Equal("finished exited ", entity.GetComponent<Listener>().Log);
    }

    [Fact]
    public void PreviewStartsHiddenOutsideServiceAndNotifiesListeners()
    {
      var scene = GameScene.Start();
      // A preview is created inactive and is never registered in BlockService.
      var preview = scene.Get<BlockObjectFactory>().CreatePreview(BlockPrefab(typeof(Listener)), Vector3Int.zero, Orientation.Cw0);
      Assert.False(preview.activeSelf);
      Assert.Null(scene.Get<BlockService>().GetBottomObjectAt(Vector3Int.zero));
      preview.GetComponent<Preview>().Show(true);
      Assert.True(preview.activeSelf);
      preview.GetComponent<Preview>().Hide();
      // The log shows the preview-state callback at creation, OnSelect(true) from Show(true) and
      // OnUnselect from Hide, in that order.
      Assert.Equal("preview selectTrue unselect ", preview.GetComponent<Listener>().Log);
    }

    /// <summary>
    /// Builds an inactive template GameObject with the given components added in the order passed.
    /// </summary>
    internal static GameObject Prefab(params Type[] types)
    {
      var prefab = new GameObject("Prefab");
      prefab.SetActive(false);
      Array.ForEach(types, type => prefab.AddComponent(type));
      return prefab;
    }

    internal static BlockObject BlockPrefab(params Type[] types) => BlockPrefab(BlockOccupationSpecification.Full, types);

    /// <summary>
    /// Types in rest become components after BlockObject. Each extra specification adds one more
    /// block along x, so BlockPrefab(Top, None) gets size (2,1,1).
    /// </summary>
    internal static BlockObject BlockPrefab(BlockOccupationSpecification occupation, params object[] rest)
    {
      var blockObject = Prefab(rest.OfType<Type>().Prepend(typeof(BlockObject)).ToArray()).GetComponent<BlockObject>();
      var specifications = rest.OfType<BlockOccupationSpecification>().Prepend(occupation)
        .Select(o => new BlockSpecification { Occupation = o }).ToArray();
      blockObject.BlocksSpecification = new BlocksSpecification { Size = new Vector3Int(specifications.Length, 1, 1), BlockSpecifications = specifications };
      return blockObject;
    }

    /// <summary>
    /// Writes a private instance field declared on the target's own type. A name that is not found
    /// makes GetField return null, and SetValue then throws NullReferenceException.
    /// </summary>
    internal static void Set(object target, string field, object value) =>
      target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);

    private static Block Block(int x, int y, int z) => new(new Vector3Int(x, y, z), O.Full);

    /// <summary>
    /// A hand-filled IObjectCollection whose list the test can change after binding.
    /// </summary>
    private class Collection : IObjectCollection
    {
      public readonly List<UnityEngine.Object> Objects = new();

      public IEnumerable<UnityEngine.Object> GetObjects() => Objects;
    }

    /// <summary>
    /// Appends each callback as a space-terminated word to Log, so tests can compare the full
    /// sequence as one string.
    /// </summary>
    public class Listener : MonoBehaviour, IFinishedStateListener, IPreviewStateListener, IPreviewSelectionListener
    {
      public string Log = "";
      public Vector3Int FinishedAt;
      public void OnEnterFinishedState() => (Log, FinishedAt) = (Log + "finished ", GetComponent<BlockObject>().Coordinates);
      public void OnExitFinishedState() => Log += "exited ";
      public void OnEnterPreviewState() => Log += "preview ";
      public void OnSelect(bool isOnePreviewShown) => Log += $"select{isOnePreviewShown} ";
      public void OnUnselect() => Log += "unselect ";
    }
  }
}
