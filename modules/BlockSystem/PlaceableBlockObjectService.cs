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
      // Only GameObjects carrying a PlaceableBlockObject are kept; the Unity bool conversion also
      // filters out destroyed components. The result is materialised into an immutable array, so
      // each call takes a fresh snapshot.
      return this._objectCollectionService.GetAll().OfType<UnityEngine.GameObject>().Select(prefab => prefab.GetComponent<PlaceableBlockObject>()).Where(placeableBlockObject => placeableBlockObject).ToImmutableArray();
    }
  }
}
