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
        Rebuild();
      }
    }

    public int selectedIndex
    {
      get => _selectedIndex;
      set
      {
        if (_selectedIndex == value)
        {
          return;
        }
        _selectedIndex = value;
        onSelectionChange?.Invoke(selectedItems);
      }
    }

    public IEnumerable<object> selectedItems =>
      _itemsSource != null && _selectedIndex >= 0 && _selectedIndex < _itemsSource.Count
        ? new[] { _itemsSource[_selectedIndex] }
        : Array.Empty<object>();

    public void Rebuild()
    {
      Clear();
      if (_itemsSource == null || makeItem == null)
      {
        return;
      }
      for (int i = 0; i < _itemsSource.Count; i++)
      {
        VisualElement item = makeItem();
        bindItem?.Invoke(item, i);
        Add(item);
      }
    }

    public void RefreshItems() => Rebuild();
  }
}
