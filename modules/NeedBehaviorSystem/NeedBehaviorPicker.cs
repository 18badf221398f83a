/*
 * Adds a component of type T to this game object through the injected instantiator; each call adds
 * another instance.
 */
using Bindito.Core;
using Bindito.Unity;
using UnityEngine;

namespace Timberborn.NeedBehaviorSystem
{
  public class NeedBehaviorPicker : MonoBehaviour
  {
    private IInstantiator _instantiator;

    [Inject]
    public void InjectDependencies(IInstantiator instantiator)
    {
      _instantiator = instantiator;
    }

    public void InitializeEssentialNeedBehavior<T>() where T : MonoBehaviour
    {
      _instantiator.AddComponent<T>(gameObject);
    }
  }
}
