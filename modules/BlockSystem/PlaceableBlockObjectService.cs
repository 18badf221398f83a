using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Timberborn.EntitySystem;

namespace Timberborn.BlockSystem
{
  public class PlaceableBlockObjectService
  {
    private readonly ObjectCollectionService _objectCollectionService;

    public PlaceableBlockObjectService(ObjectCollectionService objectCollectionService)
    {
      this._objectCollectionService = objectCollectionService;
    }

    public IEnumerable<PlaceableBlockObject> GetAll()
    {
      // Only GameObjects carrying a PlaceableBlockObject are kept; the Unity bool cast also
      // filters out destroyed components. The result is materialised into an immutable array, so
      // each call takes a fresh snapshot.
      return ((IEnumerable<PlaceableBlockObject>) this._objectCollectionService.GetAll().OfType<UnityEngine.GameObject>().Select<UnityEngine.GameObject, PlaceableBlockObject>((System.Func<UnityEngine.GameObject, PlaceableBlockObject>) (prefab => prefab.GetComponent<PlaceableBlockObject>())).Where<PlaceableBlockObject>((System.Func<PlaceableBlockObject, bool>) (placeableBlockObject => (bool) (UnityEngine.Object) placeableBlockObject)).ToImmutableArray<PlaceableBlockObject>());
    }
  }
}
