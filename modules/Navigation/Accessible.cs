/*
 * Stores an entity's access positions and a blocked flag, and measures straight-line distances
 * between first accesses. Only the first access is used for distances, and a blocked or empty
 * entity has none.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Navigation
{
  /// <summary>
  /// The world positions from which an entity is entered. With no path-finding here, a path is the
  /// straight line from this entity's first access.
  /// </summary>
  public class Accessible : MonoBehaviour
  {
    private readonly List<Vector3> _accesses = new();
    private bool _blocked;

    public bool HasSingleAccess => _accesses.Count == 1;

    /// <summary>
    /// Null unless there is exactly one access and the entity is unblocked.
    /// </summary>
    public Vector3? UnblockedSingleAccess => HasSingleAccess ? UnblockedAccess : null;

    private Vector3? UnblockedAccess => !_blocked && _accesses.Count > 0 ? _accesses[0] : null;

    public void SetAccesses(IEnumerable<Vector3> accesses)
    {
      _accesses.Clear();
      _accesses.AddRange(accesses);
    }

    public void SetBlocked(bool blocked) => _blocked = blocked;

    public bool IsReachableCachedAtThis(Accessible accessible) => FindPathFromRoadToTerrainCachedAtThis(accessible, out _);

    public bool FindPathFromRoadToTerrainCachedAtThis(Accessible accessible, out float distance)
    {
      // A null or destroyed target, or one that is blocked or has no accesses, gives false with
      // distance 0.
      Vector3? destination = accessible ? accessible.UnblockedAccess : null;
      distance = 0f;
      return destination.HasValue && FindPathFromRoadToTerrainCachedAtThis(destination.Value, out distance);
    }

    public bool FindPathFromRoadToTerrainCachedAtThis(Vector3 destination, out float distance)
    {
      Vector3? start = UnblockedAccess;
      // Euclidean distance, so the distance from (0, 0, 0) to (3, 4, 0) is 5.
      distance = start.HasValue ? Vector3.Distance(start.Value, destination) : 0f;
      return start.HasValue;
    }
  }
}
