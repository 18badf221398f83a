/*
 * Places a natural resource from its prefab as a block object at the given coordinates with
 * orientation Cw0. It then posts a creation event marked as planted and returns the new instance.
 */
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.NaturalResources
{
  public class NaturalResourcePlanter
  {
    private readonly BlockObjectFactory _blockObjectFactory;
    private readonly EventBus _eventBus;

    public NaturalResourcePlanter(BlockObjectFactory blockObjectFactory, EventBus eventBus)
    {
      _blockObjectFactory = blockObjectFactory;
      _eventBus = eventBus;
    }

    public NaturalResource Plant(NaturalResource prefab, Vector3Int coordinates)
    {
      var naturalResource = _blockObjectFactory.Create(prefab.GetComponent<BlockObject>(), coordinates, Orientation.Cw0)
          .GetComponent<NaturalResource>();
      // Posted after creation, so subscribers receive the placed instance.
      _eventBus.Post(new NaturalResourceCreatedEvent(naturalResource, true));
      return naturalResource;
    }
  }
}
