// Stand-in for the engine's ParticleSystem component.
namespace UnityEngine
{
  public sealed class ParticleSystem : Component
  {
  }
}
