/*
 * Builds and returns the root element for the given UIDocument.
 */
using UnityEngine.UIElements;

namespace Timberborn.CoreUIT
{
  public interface IContainerInitializer
  {
    VisualElement InitializeContainer(UIDocument uiDocument);
  }
}
