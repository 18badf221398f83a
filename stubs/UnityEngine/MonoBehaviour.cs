// Stand-in for the engine's MonoBehaviour: a scripted component that can run coroutines.
using System.Collections;

namespace UnityEngine
{
  public class MonoBehaviour : Behaviour
  {
    public void StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);
  }
}
