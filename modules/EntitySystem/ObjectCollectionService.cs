using System.Collections.Generic;
using System.Collections.Immutable;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class ObjectCollectionService
  {
    private readonly ImmutableArray<IObjectCollection> _objectCollections;

    /// <summary>
    /// Collections are copied once here, so later changes to the source sequence are not seen.
    /// </summary>
    public ObjectCollectionService(IEnumerable<IObjectCollection> objectCollections) =>
      this._objectCollections = objectCollections.ToImmutableArray<IObjectCollection>();

    /// <summary>
    /// Lazy: each collection's GetObjects runs only as enumeration reaches it, in the given order.
    /// </summary>
    public IEnumerable<UnityEngine.Object> GetAll()
    {
      ImmutableArray<IObjectCollection>.Enumerator enumerator = this._objectCollections.GetEnumerator();
      while (enumerator.MoveNext())
      {
        IObjectCollection current = enumerator.Current;
        foreach (UnityEngine.Object @object in current.GetObjects())
          yield return @object;
      }
    }
  }
}
