using Bindito.Unity;
using UnityEngine;

namespace Timberborn.PrefabOptimization
{
  /// <summary>
  /// With no meshes to merge here, it instantiates the prefab as it is.
  /// </summary>
  public class OptimizedPrefabInstantiator
  {
    private readonly IInstantiator _instantiator;

    public OptimizedPrefabInstantiator(IInstantiator instantiator)
    {
      _instantiator = instantiator;
    }

    public GameObject Instantiate(GameObject prefab, Transform parent) => _instantiator.Instantiate(prefab, parent);
  }
}
