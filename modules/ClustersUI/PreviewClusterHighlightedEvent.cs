namespace Timberborn.ClustersUI
{
  /// <summary>
  /// Empty marker event that tells ClusterElementPanel to show itself.
  /// </summary>
  internal class PreviewClusterHighlightedEvent
  {
  }
}
