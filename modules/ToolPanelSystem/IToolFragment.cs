/*
 * A piece of tool panel UI that builds and returns its own visual element.
 */
using UnityEngine.UIElements;

namespace Timberborn.ToolPanelSystem
{
  public interface IToolFragment
  {
    VisualElement InitializeFragment();
  }
}
