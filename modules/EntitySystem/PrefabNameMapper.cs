/*
 * Builds a name-to-prefab dictionary from all collected objects and resolves names through it.
 * Load must run before GetPrefab because it creates the dictionary, registering each GameObject
 * that has a Prefab component under its main name and each backward-compatible name.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class PrefabNameMapper : ILoadableSingleton
  {
    private readonly ObjectCollectionService _objectCollectionService;
    private Dictionary<string, GameObject> _prefabs;

    public PrefabNameMapper(ObjectCollectionService objectCollectionService) =>
      this._objectCollectionService = objectCollectionService;

    public void Load()
    {
      this._prefabs = new Dictionary<string, GameObject>();
      // The Where uses Unity's bool conversion to drop objects without a Prefab component.
      List<Prefab> prefabs = this._objectCollectionService.GetAll().OfType<GameObject>().Select(gameObject => gameObject.GetComponent<Prefab>()).Where(prefab => prefab).ToList();
      foreach (Prefab prefab in prefabs)
      {
        this.TryAddPrefab(prefab.PrefabName, prefab.gameObject);
        foreach (string backwardCompatiblePrefabName in prefab.BackwardCompatiblePrefabNames)
          this.TryAddPrefab(backwardCompatiblePrefabName, prefab.gameObject);
      }
    }

    /// <summary>
    /// Any name reused across prefabs or within one throws; e.g. prefab X aliasing "B" plus prefab
    /// Y named "B" fails Load.
    /// </summary>
    private void TryAddPrefab(string prefabName, GameObject gameObject)
    {
      if (this._prefabs.TryGetValue(prefabName, out GameObject existingGameObject))
        throw new PrefabMappingException("Duplicate prefab name " + prefabName + " in objects: " + gameObject.name + ", " + existingGameObject.name + ".");
      this._prefabs.Add(prefabName, gameObject);
    }

    /// <summary>
    /// Accepts current and alias names alike; unknown names throw rather than return null.
    /// </summary>
    public GameObject GetPrefab(string prefabName)
    {
      GameObject prefab;
      if (this._prefabs.TryGetValue(prefabName, out prefab))
        return prefab;
      throw new PrefabMappingException("No prefab found with name '" + prefabName + "'");
    }
  }
}
