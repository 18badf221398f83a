// Stand-in for the engine's ListView: one child per source entry, made by makeItem and bound by bindItem.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
  public class ListView : VisualElement
  {
    private IList _itemsSource;
    private int _selectedIndex = -1;

    public event Action<IEnumerable<object>> onSelectionChange;

    public Func<VisualElement> makeItem { get; set; }

    public Action<VisualElement, int> bindItem { get; set; }

    public IList itemsSource
    {
      get => _itemsSource;
      set
      {
        _itemsSource = value;
        Clear();
        // Every entry is built and bound at once as a direct child; Unity's ListView makes only
        // the visible rows, inside its ScrollView.
        for (int i = 0; i < value.Count; i++)
        {
          VisualElement item = makeItem();
          bindItem(item, i);
          Add(item);
        }
      }
    }

    public int selectedIndex
    {
      get => _selectedIndex;
      set
      {
        if (_selectedIndex != value)
        {
          _selectedIndex = value;
          onSelectionChange?.Invoke(value >= 0 ? new[] { _itemsSource[value] } : Array.Empty<object>());
        }
      }
    }
  }
}
