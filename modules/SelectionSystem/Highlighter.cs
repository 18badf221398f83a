using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.SelectionSystem
{
  // No renderer here: it keeps which objects are highlighted and in what colour.
  public class Highlighter
  {
    private readonly Dictionary<GameObject, Color> _primaryHighlights = new();

    public IReadOnlyDictionary<GameObject, Color> PrimaryHighlights => _primaryHighlights;

    public void HighlightPrimary(GameObject gameObject, Color color)
    {
      _primaryHighlights[gameObject] = color;
    }

    public void UnhighlightAllPrimary()
    {
      _primaryHighlights.Clear();
    }
  }
}
