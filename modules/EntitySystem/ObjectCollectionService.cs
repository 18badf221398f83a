/*
 * Merges every injected IObjectCollection into one lazily enumerated stream of Unity objects.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class ObjectCollectionService
  {
    /// <summary>
    /// Copied once in the constructor, so later changes to the passed sequence are not seen.
    /// </summary>
    private readonly ImmutableArray<IObjectCollection> _objectCollections;

    public ObjectCollectionService(IEnumerable<IObjectCollection> objectCollections) =>
      this._objectCollections = objectCollections.ToImmutableArray();

    /// <summary>
    /// Each collection is asked for its objects only when enumeration reaches it, in constructor
    /// order.
    /// </summary>
    public IEnumerable<UnityEngine.Object> GetAll()
    {
      foreach (IObjectCollection objectCollection in this._objectCollections)
      {
        foreach (UnityEngine.Object @object in objectCollection.GetObjects())
          yield return @object;
      }
    }
  }
}
