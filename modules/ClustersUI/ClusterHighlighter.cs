/*
 * Shared singleton that paints cluster elements in the cluster selection colour through the
 * primary highlighter, for both the selection-driven and preview-driven components. A flag records
 * whether a selection highlight is active. When an element finishes construction during that time,
 * the code finds the selected element in that element's unfinished cluster and repaints the
 * finished cluster around it. Unhighlight clears every primary highlight, not only cluster ones,
 * and resets the flag.
 */
using System.Linq;
using System.Collections.Generic;
using Timberborn.Clusters;
using Timberborn.ConstructibleSystem;
using Timberborn.CoreUIT;
using Timberborn.SelectionSystem;
using Timberborn.SingletonSystem;
using Timberborn.Common;
using UnityEngine;

namespace Timberborn.ClustersUI
{
  internal class ClusterHighlighter : ILoadableSingleton
  {
    private bool _anyClusterHighlighted;

    private readonly Highlighter _highlighter;

    private readonly Colors _colors;

    private readonly EventBus _eventBus;

    public ClusterHighlighter(Highlighter highlighter, Colors colors, EventBus eventBus)
    {
      _highlighter = highlighter;
      _colors = colors;
      _eventBus = eventBus;
    }

    public void Load()
    {
      _eventBus.Register(this);
    }

    [OnEvent]
    public void OnConstructibleEnteredFinishedState(ConstructibleEnteredFinishedStateEvent constructibleEnteredFinishedStateEvent)
    {
      // Every finished construction raises this event, so nothing is done unless a selection
      // highlight is active.
      if (!_anyClusterHighlighted)
      {
        return;
      }
      ClusterElement clusterElement = constructibleEnteredFinishedStateEvent.Constructible.GetComponent<ClusterElement>();
      if (clusterElement)
      {
        UpdateHighlightedClusterContainingFinishedElement(clusterElement);
      }
    }

    public void HighlightCluster(ClusterElement clusterElement, Cluster cluster)
    {
      _anyClusterHighlighted = true;
      // The element passed in is excluded, so only the other members of its cluster get the
      // colour.
      HighlightClusterElements(cluster.ClusterElements.Except(clusterElement.One()));
    }

    /// <summary>
    /// This does not set _anyClusterHighlighted, so highlights painted only through this method
    /// never trigger the finished-construction update.
    /// </summary>
    public void HighlightClusterElements(IEnumerable<ClusterElement> clusterElements)
    {
      foreach (ClusterElement clusterElement in clusterElements)
      {
        _highlighter.HighlightPrimary(clusterElement.gameObject, _colors.ClusterSelection);
      }
    }

    public void Unhighlight()
    {
      _highlighter.UnhighlightAllPrimary();
      _anyClusterHighlighted = false;
    }

    private void UpdateHighlightedClusterContainingFinishedElement(ClusterElement clusterElement)
    {
      // The highlighted element is looked for among the members of the finished element's
      // unfinished cluster; if none is found, the current highlight is left as it is.
      ClusterElement highlightedClusterElement = GetHighlightedClusterElement(clusterElement.UnfinishedCluster);
      if (highlightedClusterElement != null)
      {
        // Clearing directly rather than through Unhighlight keeps the flag true while the finished
        // cluster is repainted.
        _highlighter.UnhighlightAllPrimary();
        HighlightCluster(highlightedClusterElement, clusterElement.FinishedCluster);
      }
    }

    private static ClusterElement GetHighlightedClusterElement(Cluster cluster)
    {
      // Each element needs a SelectedClusterElementHighlighter, which the configurator's decorator
      // supplies; the result is null when no member is selected.
      return cluster.ClusterElements.FirstOrDefault(element => element.GetComponent<SelectedClusterElementHighlighter>().Highlighted);
    }
  }
}
