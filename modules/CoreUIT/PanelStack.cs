/*
 * Keeps overlay panels in push order under a single Root element; Pop detaches the panel pushed
 * last.
 */
using System.Collections.Generic;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class PanelStack
  {
    private readonly Stack<VisualElement> _panels = new();

    public VisualElement Root { get; } = new();

    public void PushOverlay(IPanelController panelController)
    {
      VisualElement panel = panelController.GetPanel();
      _panels.Push(panel);
      Root.Add(panel);
    }

    public void Pop(IPanelController panelController)
    {
      // Popping when no panels are left throws from Stack.Pop.
      Root.Remove(_panels.Pop());
    }
  }
}
