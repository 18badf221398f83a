// Stand-in for the engine's Label.
namespace UnityEngine.UIElements
{
  public class Label : TextElement
  {
  }
}
