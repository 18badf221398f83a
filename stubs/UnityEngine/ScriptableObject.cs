// Stand-in for the engine's ScriptableObject: a data object outside any GameObject.
namespace UnityEngine
{
  public class ScriptableObject : Object
  {
  }
}
