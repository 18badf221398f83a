/*
 * Shows a tool panel fragment only while a placement preview has cluster elements highlighted. The
 * fragment loads its UI element, registers for events, starts hidden, and then toggles its
 * visibility in response to the highlight and unhighlight events that
 * PreviewClusterElementHighlighter posts.
 */
using Timberborn.CoreUIT;
using Timberborn.SingletonSystem;
using Timberborn.ToolPanelSystem;
using UnityEngine.UIElements;

namespace Timberborn.ClustersUI
{
  internal class ClusterElementPanel : IToolFragment
  {
    private readonly EventBus _eventBus;

    private readonly VisualElementLoader _visualElementLoader;

    private VisualElement _root;

    public ClusterElementPanel(EventBus eventBus, VisualElementLoader visualElementLoader)
    {
      _eventBus = eventBus;
      _visualElementLoader = visualElementLoader;
    }

    public VisualElement InitializeFragment()
    {
      _root = _visualElementLoader.LoadVisualElement("Master/ToolPanel/ClusterElementPanel");
      // Registration comes after the element is loaded because both event handlers touch _root.
      _eventBus.Register(this);
      // The panel starts hidden until a preview actually highlights a cluster.
      Hide();
      return _root;
    }

    [OnEvent]
    public void OnPreviewClusterHighlighted(PreviewClusterHighlightedEvent previewClusterHighlightedEvent)
    {
      Show();
    }

    [OnEvent]
    public void OnPreviewClusterUnhighlighted(PreviewClusterUnhighlightedEvent previewClusterUnhighlightedEvent)
    {
      Hide();
    }

    private void Show()
    {
      _root.ToggleDisplayStyle(visible: true);
    }

    private void Hide()
    {
      _root.ToggleDisplayStyle(visible: false);
    }
  }
}
