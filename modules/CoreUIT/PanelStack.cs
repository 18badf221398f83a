using System;
using System.Collections.Generic;
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public class PanelStack
  {
    private readonly Stack<(IPanelController Controller, VisualElement Panel)> _panels = new();

    /// <summary>
    /// Holds the panels of the stack, the top one last.
    /// </summary>
    public VisualElement Root { get; } = new();

    public void PushOverlay(IPanelController panelController)
    {
      VisualElement panel = panelController.GetPanel();
      _panels.Push((panelController, panel));
      Root.Add(panel);
    }

    public void Pop(IPanelController panelController)
    {
      if (_panels.Count == 0 || _panels.Peek().Controller != panelController)
      {
        throw new InvalidOperationException($"{panelController} is not the top panel");
      }
      Root.Remove(_panels.Pop().Panel);
    }
  }
}
