/*
 * UI fragment for the picking tool. InitializeFragment loads the layout and hides it; it must run
 * before Show, ShowWarning or Hide, which all use the stored root. Show fills the Title and Tip
 * labels and resets the Warning label.
 */
using Timberborn.CoreUIT;
using Timberborn.ToolPanelSystem;
using UnityEngine.UIElements;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectToolPanel : IToolFragment
  {
    private readonly VisualElementLoader _visualElementLoader;
    private VisualElement _root;

    public PickObjectToolPanel(VisualElementLoader visualElementLoader)
    {
      _visualElementLoader = visualElementLoader;
    }

    public VisualElement InitializeFragment()
    {
      _root = _visualElementLoader.LoadVisualElement("Master/ToolPanel/PickObjectToolPanel");
      Hide();
      return _root;
    }

    public void Show(string title, string tip)
    {
      _root.Q<Label>("Title").text = title;
      _root.Q<Label>("Tip").text = tip;
      // Clears any warning left from a previous picking session before the panel becomes visible.
      ShowWarning("");
      _root.ToggleDisplayStyle(true);
    }

    public void ShowWarning(string warning)
    {
      _root.Q<Label>("Warning").text = warning;
    }

    public void Hide()
    {
      _root.ToggleDisplayStyle(false);
    }
  }
}
