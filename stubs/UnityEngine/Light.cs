// Stand-in for the engine's Light component.
namespace UnityEngine
{
  public sealed class Light : Behaviour
  {
  }
}
