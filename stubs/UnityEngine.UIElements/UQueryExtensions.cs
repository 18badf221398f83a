// Stand-in for the engine's Q queries: depth-first search of the element and its descendants.
namespace UnityEngine.UIElements
{
  public static class UQueryExtensions
  {
    public static T Q<T>(this VisualElement e, string name = null) where T : VisualElement
    {
      if (e is T match && (name == null || e.name == name))
      {
        return match;
      }
      foreach (VisualElement child in e.Children())
      {
        T found = child.Q<T>(name);
        if (found != null)
        {
          return found;
        }
      }
      return null;
    }

    public static VisualElement Q(this VisualElement e, string name) => e.Q<VisualElement>(name);
  }
}
