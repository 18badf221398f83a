/*
 * Reads the current PrefabName from an instance's Prefab component, throwing if the component is
 * absent; alias names are never returned.
 */
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class PrefabNameRetriever
  {
    public string GetPrefabName(GameObject instance)
    {
      Prefab prefab = instance.GetComponent<Prefab>();
      if (prefab == null)
        throw new PrefabMappingException("'" + instance + " has no " + nameof (Prefab) + " component'");
      return prefab.PrefabName;
    }
  }
}
