/*
 * Serializable named list of Unity objects; ManualObjectCollection flattens these groups.
 */
using System;

namespace Timberborn.EntitySystem
{
  [Serializable]
  public class ManualObjectCollectionGroup
  {
    public string Name;
    public UnityEngine.Object[] Objects;
  }
}
