// Stand-in for the engine's TemplateContainer: the root of a cloned UXML tree.
namespace UnityEngine.UIElements
{
  public class TemplateContainer : VisualElement
  {
  }
}
