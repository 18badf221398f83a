using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class PrefabNameRetriever
  {
    /// <summary>
    /// Returns only the current PrefabName, never an older name; throws when the instance lacks a
    /// Prefab.
    /// </summary>
    public string GetPrefabName(GameObject instance)
    {
      Prefab component = instance.GetComponent<Prefab>();
      if ((Object) component == (Object) null)
        throw new PrefabMappingException("'" + (object) instance + " has no " + nameof (Prefab) + " component'");
      return component.PrefabName;
    }
  }
}
