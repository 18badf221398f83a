// Stand-in for the engine's Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
  public class Behaviour : Component
  {
    private bool _enabled = true;

    public bool enabled
    {
      get => _enabled;
      set => _enabled = value;
    }
  }
}
