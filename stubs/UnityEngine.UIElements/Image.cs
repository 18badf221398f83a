// Stand-in for the engine's UI Toolkit Image.
namespace UnityEngine.UIElements
{
  public class Image : VisualElement
  {
    public Sprite sprite { get; set; }
  }
}
