/*
 * Highlights the other members of an element's active cluster when the element is selected, and
 * clears all highlights when it is unselected. Its Highlighted flag lets ClusterHighlighter find
 * the selected element when a cluster member finishes construction.
 */
using Bindito.Core;
using Timberborn.Clusters;
using Timberborn.SelectionSystem;
using UnityEngine;

namespace Timberborn.ClustersUI
{
  internal class SelectedClusterElementHighlighter : MonoBehaviour, ISelectionListener
  {
    private ClusterHighlighter _clusterHighlighter;

    private ClusterElement _clusterElement;

    /// <summary>
    /// ClusterHighlighter reads this flag to locate the selected element within a cluster.
    /// </summary>
    public bool Highlighted { get; private set; }

    [Inject]
    public void InjectDependencies(ClusterHighlighter clusterHighlighter)
    {
      _clusterHighlighter = clusterHighlighter;
    }

    private void Awake()
    {
      _clusterElement = GetComponent<ClusterElement>();
    }

    public void OnSelect()
    {
      _clusterHighlighter.HighlightCluster(_clusterElement, _clusterElement.ActiveCluster);
      Highlighted = true;
    }

    public void OnUnselect()
    {
      _clusterHighlighter.Unhighlight();
      Highlighted = false;
    }
  }
}
