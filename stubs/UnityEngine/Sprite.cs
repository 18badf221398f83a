// Stand-in for the engine's Sprite: a blank image object.
namespace UnityEngine
{
  public sealed class Sprite : Object
  {
  }
}
