/*
 * Finds clusters by breadth-first search over neighbours. An element's neighbours are the
 * ClusterElements on objects that the block service holds at its connectable coordinates.
 * GetCluster grows outward from one element through neighbours that pass a membership test.
 * GetUnfinishedNeighborClusters returns one full cluster per group of neighbours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.BlockSystem;

namespace Timberborn.Clusters
{
  public class ClusterRetriever
  {
    private readonly BlockService _blockService;

    public ClusterRetriever(BlockService blockService)
    {
      _blockService = blockService;
    }

    public IEnumerable<Cluster> GetUnfinishedNeighborClusters(ClusterElement clusterElement)
    {
      var clusters = new List<Cluster>();
      foreach (ClusterElement neighbor in GetNeighbors(clusterElement))
      {
        // A neighbour already inside a found cluster is skipped, so neighbours that connect
        // elsewhere yield a single cluster.
        if (!clusters.Any(cluster => cluster.Contains(neighbor)))
        {
          clusters.Add(neighbor.UnfinishedCluster);
        }
      }
      return clusters;
    }

    internal Cluster GetCluster(ClusterElement clusterElement, Func<ClusterElement, bool> isMember)
    {
      var clusterElements = new HashSet<ClusterElement> { clusterElement };
      var queue = new Queue<ClusterElement>(clusterElements);
      while (queue.Count > 0)
      {
        foreach (ClusterElement neighbor in GetNeighbors(queue.Dequeue()))
        {
          // HashSet.Add returns false for elements already found, so each is enqueued once and the
          // search ends on looping layouts; elements failing isMember are never crossed.
          if (isMember(neighbor) && clusterElements.Add(neighbor))
          {
            queue.Enqueue(neighbor);
          }
        }
      }
      return new Cluster(clusterElements);
    }

    // Placed elements only: previews stay out of the block service.
    private IEnumerable<ClusterElement> GetNeighbors(ClusterElement clusterElement)
    {
      // Distinct collapses an object met at several cells; objects without a ClusterElement and
      // the element itself are dropped.
      return clusterElement.ConnectableCoordinates
          .SelectMany(coordinates => _blockService.GetObjectsAt(coordinates))
          .Select(blockObject => blockObject.GetComponent<ClusterElement>())
          .Where(neighbor => neighbor != null && neighbor != clusterElement).Distinct();
    }
  }
}
