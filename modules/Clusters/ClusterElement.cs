/*
 * Links a block object to its neighbours for cluster search. On initialization it records the
 * cells next to its occupied blocks in the four x and y directions, leaving out its own cells.
 * ClusterRetriever reads those cells to find adjacent elements. The active cluster is the finished
 * one while the block object is finished, and otherwise the cluster of all connected elements
 * whatever their state.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.Clusters
{
  public class ClusterElement : MonoBehaviour, IInitializableEntity
  {
    /// <summary>
    /// Only x and y neighbours connect; cells above or below do not.
    /// </summary>
    private static readonly Vector3Int[] Sides =
        { new(1, 0, 0), new(-1, 0, 0), new(0, 1, 0), new(0, -1, 0) };

    private readonly HashSet<Vector3Int> _connectableCoordinates = new();
    private ClusterRetriever _clusterRetriever;
    private BlockObject _blockObject;

    [Inject]
    public void InjectDependencies(ClusterRetriever clusterRetriever)
    {
      _clusterRetriever = clusterRetriever;
    }

    public Cluster ActiveCluster => IsFinished ? FinishedCluster : UnfinishedCluster;

    /// <summary>
    /// Null while unfinished; when finished, only finished elements join the search.
    /// </summary>
    public Cluster FinishedCluster => IsFinished ? _clusterRetriever.GetCluster(this, element => element.IsFinished) : null;

    public Cluster UnfinishedCluster => _clusterRetriever.GetCluster(this, _ => true);

    private bool IsFinished => _blockObject.IsFinished;

    internal IEnumerable<Vector3Int> ConnectableCoordinates => _connectableCoordinates;

    private void Awake()
    {
      _blockObject = GetComponent<BlockObject>();
    }

    public void InitializeEntity()
    {
      CalculateConnectableSides();
    }

    /// <summary>
    /// Public so it can be recomputed; it reads PositionedBlocks, so the object must already be
    /// placed.
    /// </summary>
    public void CalculateConnectableSides()
    {
      List<Vector3Int> occupied = _blockObject.PositionedBlocks.GetOccupiedCoordinates().ToList();
      _connectableCoordinates.Clear();
      // For an object occupying (0,0,0) and (1,0,0), the result is (-1,0,0), (2,0,0), (0,±1,0) and
      // (1,±1,0); each side that lands inside the object drops out.
      _connectableCoordinates.UnionWith(occupied.SelectMany(coordinates => Sides.Select(side => coordinates + side))
                                            .Except(occupied));
    }
  }
}
