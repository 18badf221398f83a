/*
 * Places an entity on the grid and tracks whether it is finished. Coordinates and orientation come
 * from Place, called through the factory's callback or from Load, and the block service indexes
 * the object by its positioned blocks. Finishing notifies IFinishedStateListener components on the
 * same GameObject only once the entity is initialized, so MarkAsFinished before InitializeEntity
 * defers the call until then. Deleting a finished object calls their exit handler. Save and Load
 * keep coordinates, orientation and the finished flag.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.ConstructibleSystem;
using Timberborn.Coordinates;
using Timberborn.EntitySystem;
using Timberborn.Persistence;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class BlockObject : MonoBehaviour, IDeletableEntity, IInitializableEntity, IPersistentEntity
  {
    private static readonly ComponentKey BlockObjectKey = new(nameof(BlockObject));
    private static readonly PropertyKey<Vector3Int> CoordinatesKey = new("Coordinates");
    private static readonly PropertyKey<Orientation> OrientationKey = new("Orientation");
    private static readonly PropertyKey<bool> FinishedKey = new("Finished");
    /// <summary>
    /// LocalBlocks expects Size.x * Size.y * Size.z block specifications.
    /// </summary>
    public BlocksSpecification BlocksSpecification;
    private BlockService _blockService;
    /// <summary>
    /// Set by InitializeEntity; until then, finishing only sets IsFinished.
    /// </summary>
    private bool _initialized;

    [Inject]
    public void InjectDependencies(BlockService blockService) => _blockService = blockService;

    public Vector3Int Coordinates { get; private set; }

    public Orientation Orientation { get; private set; }

    public bool IsFinished { get; private set; }

    /// <summary>
    /// Recomputed on every access from LocalBlocks, Coordinates and Orientation, so it always
    /// reflects the latest Place.
    /// </summary>
    public PositionedBlocks PositionedBlocks =>
      new(LocalBlocks().Select(block => BlockCalculations.PositionBlock(block, Coordinates, Orientation)));

    public void MarkAsFinished()
    {
      // A second call returns here, so listeners are not told twice through this path.
      if (IsFinished)
      {
        return;
      }
      IsFinished = true;
      if (_initialized)
      {
        EnterFinishedState();
      }
    }

    /// <summary>
    /// A block object finished before its initialization (while awaking or loading) tells its
    /// listeners here, once it is placed and all its components have awoken.
    /// </summary>
    public void InitializeEntity()
    {
      _initialized = true;
      if (IsFinished)
      {
        EnterFinishedState();
      }
    }

    public void Save(IEntitySaver entitySaver)
    {
      // Written under the BlockObject component key; Load reads the same three properties back.
      IObjectSaver component = entitySaver.GetComponent(BlockObjectKey);
      component.Set(CoordinatesKey, Coordinates);
      component.Set(OrientationKey, Orientation);
      component.Set(FinishedKey, IsFinished);
    }

    public void Load(IEntityLoader entityLoader)
    {
      IObjectLoader component = entityLoader.GetComponent(BlockObjectKey);
      // Placed before the block service Add, because Add reads PositionedBlocks at the new
      // coordinates.
      Place(component.Get(CoordinatesKey), component.Get(OrientationKey));
      _blockService.Add(this);
      // If the entity is not initialized yet, MarkAsFinished only sets the flag, and
      // InitializeEntity notifies later.
      if (component.Get(FinishedKey))
      {
        MarkAsFinished();
      }
    }

    public void DeleteEntity()
    {
      // Exit handlers run only for a finished object; an unfinished one just leaves the block
      // service.
      _blockService.Remove(this);
      if (IsFinished)
      {
        foreach (IFinishedStateListener listener in GetComponents<IFinishedStateListener>())
        {
          listener.OnExitFinishedState();
        }
      }
    }

    internal void Place(Vector3Int coordinates, Orientation orientation)
    {
      Coordinates = coordinates;
      Orientation = orientation;
      // The world position is the grid pivot for these coordinates and orientation, converted by
      // CoordinateSystem.
      transform.position = CoordinateSystem.GridToWorld(BlockCalculations.Pivot(coordinates, orientation));
    }

    private void EnterFinishedState()
    {
      foreach (IFinishedStateListener listener in GetComponents<IFinishedStateListener>())
      {
        listener.OnEnterFinishedState();
      }
    }

    /// <summary>
    /// Only notifies listeners; CreatePreview calls it without adding the object to the block
    /// service.
    /// </summary>
    internal void MarkAsPreview()
    {
      foreach (IPreviewStateListener listener in GetComponents<IPreviewStateListener>())
      {
        listener.OnEnterPreviewState();
      }
    }

    /// <summary>
    /// The specifications are laid out x first, then y, then z.
    /// </summary>
    private IEnumerable<Block> LocalBlocks()
    {
      Vector3Int size = BlocksSpecification.Size;
      for (int z = 0; z < size.z; z++)
      {
        for (int y = 0; y < size.y; y++)
        {
          for (int x = 0; x < size.x; x++)
          {
            // Flat index x + size.x * (y + size.y * z); for size (2,3,4), block (1,2,3) is 1 + 2 *
            // (2 + 3 * 3) = 23, the last of 24.
            BlockSpecification specification = BlocksSpecification.BlockSpecifications[x + size.x * (y + size.y * z)];
            // These coordinates are local to the object; PositionedBlocks moves them onto the
            // grid.
            yield return new Block(new Vector3Int(x, y, z), specification.Occupation.ToBlockOccupations());
          }
        }
      }
    }
  }
}
