/*
 * Shows or hides an element; DisplayStyle.None also takes it out of the layout.
 */
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public static class VisualElementExtensions
  {
    public static void ToggleDisplayStyle(this VisualElement visualElement, bool visible) =>
      visualElement.style.display = visible ? DisplayStyle.Flex : DisplayStyle.None;
  }
}
