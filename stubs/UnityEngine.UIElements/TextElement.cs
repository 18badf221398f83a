// Stand-in for the engine's TextElement: an element showing text.
namespace UnityEngine.UIElements
{
  public class TextElement : VisualElement
  {
    public virtual string text { get; set; } = "";
  }
}
