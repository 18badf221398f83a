/*
 * A set of connected cluster elements built by ClusterRetriever; it keeps the given set itself.
 */
using System.Collections.Generic;

namespace Timberborn.Clusters
{
  public class Cluster
  {
    private readonly HashSet<ClusterElement> _clusterElements;

    public Cluster(HashSet<ClusterElement> clusterElements)
    {
      _clusterElements = clusterElements;
    }

    public IEnumerable<ClusterElement> ClusterElements => _clusterElements;

    public bool Contains(ClusterElement clusterElement) => _clusterElements.Contains(clusterElement);
  }
}
