// Stand-in for the engine's ParticleSystem: only whether it plays.
namespace UnityEngine
{
  public sealed class ParticleSystem : Component
  {
    private bool _isPlaying;

    public bool isPlaying => _isPlaying;

    public void Play() => _isPlaying = true;

    public void Stop() => _isPlaying = false;
  }
}
