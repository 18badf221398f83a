/*
 * Marks the unfinished clusters that a previewed cluster element would join. On selection the
 * element recomputes its connectable sides and gathers every member of the neighboring unfinished
 * clusters into a reused list. It then either highlights them and posts
 * PreviewClusterHighlightedEvent, or clears highlights and posts PreviewClusterUnhighlightedEvent.
 * The panel listens for these events to show or hide itself. Unselecting always clears the
 * highlights and posts the unhighlighted event.
 */
using System.Linq;
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.Clusters;
using Timberborn.Core;
using Timberborn.SingletonSystem;
using Timberborn.Common;
using UnityEngine;

namespace Timberborn.ClustersUI
{
  internal class PreviewClusterElementHighlighter : MonoBehaviour, IPreviewSelectionListener
  {
    /// <summary>
    /// The list is reused across selections and cleared before each refill.
    /// </summary>
    private readonly List<ClusterElement> _neighborClusterElements = new List<ClusterElement>();

    private ClusterHighlighter _clusterHighlighter;

    private ClusterRetriever _clusterRetriever;

    private EventBus _eventBus;

    private ClusterElement _clusterElement;

    [Inject]
    public void InjectDependencies(ClusterHighlighter clusterHighlighter, ClusterRetriever clusterRetriever, EventBus eventBus)
    {
      _clusterHighlighter = clusterHighlighter;
      _clusterRetriever = clusterRetriever;
      _eventBus = eventBus;
    }

    private void Awake()
    {
      _clusterElement = GetComponent<ClusterElement>();
    }

    public void OnSelect(bool isOnePreviewShown)
    {
      RefreshNeighborClusterElements();
      UpdateHighlightedNeighborClusterElements();
    }

    public void OnUnselect()
    {
      UnhighlightNeighborClusterElements();
    }

    private void RefreshNeighborClusterElements()
    {
      // Sides are recomputed on every selection, before the neighbor clusters are requested.
      _clusterElement.CalculateConnectableSides();
      IEnumerable<ClusterElement> neighborClusterElements = from cluster in _clusterRetriever.GetUnfinishedNeighborClusters(_clusterElement)
        from element in cluster.ClusterElements
        select element;
      _neighborClusterElements.Clear();
      _neighborClusterElements.AddRange(neighborClusterElements);
    }

    private void UpdateHighlightedNeighborClusterElements()
    {
      // For example, a preview that touches no unfinished cluster leaves the list empty and takes
      // the unhighlight path.
      if (_neighborClusterElements.IsEmpty())
      {
        UnhighlightNeighborClusterElements();
      }
      else
      {
        HighlightNeighborClusterElements();
      }
    }

    private void HighlightNeighborClusterElements()
    {
      // Clearing first stops elements from an earlier preview from staying lit, and it resets the
      // selection flag.
      _clusterHighlighter.Unhighlight();
      _clusterHighlighter.HighlightClusterElements(_neighborClusterElements);
      _eventBus.Post(new PreviewClusterHighlightedEvent());
    }

    private void UnhighlightNeighborClusterElements()
    {
      _clusterHighlighter.Unhighlight();
      _eventBus.Post(new PreviewClusterUnhighlightedEvent());
    }
  }
}
