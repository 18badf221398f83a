// Stand-in for the engine's ScrollView; its content is the element itself.
namespace UnityEngine.UIElements
{
  public enum ScrollerVisibility
  {
    AlwaysVisible
  }

  public class ScrollView : VisualElement
  {
    public ScrollerVisibility verticalScrollerVisibility { get; set; }

    public void ScrollTo(VisualElement child)
    {
    }
  }
}
