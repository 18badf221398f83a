/*
 * Gives a prefab a lookup name plus older alias names that still match it.
 */
using UnityEngine;
using Timberborn.Common;

namespace Timberborn.EntitySystem
{
  public class Prefab : MonoBehaviour
  {
    public string PrefabName;
    public string[] BackwardCompatiblePrefabNames;

    /// <summary>
    /// Unity editor hook: fills an empty PrefabName from the object's name.
    /// </summary>
    private void Reset()
    {
      if (!string.IsNullOrEmpty(this.PrefabName))
        return;
      this.PrefabName = this.name;
    }

    public bool IsNamed(string prefabName) =>
      this.PrefabName == prefabName || this.BackwardCompatiblePrefabNames.FastContains(prefabName);
  }
}
