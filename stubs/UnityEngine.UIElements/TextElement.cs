// Stand-in for the engine's TextElement: an element showing text.
namespace UnityEngine.UIElements
{
  public class TextElement : VisualElement
  {
    public string text { get; set; } = "";
  }
}
