namespace Timberborn.ClustersUI
{
  /// <summary>
  /// Empty marker event that tells ClusterElementPanel to hide itself.
  /// </summary>
  internal class PreviewClusterUnhighlightedEvent
  {
  }
}
