/*
 * Creates block object entities in three forms. All of them go through EntityService with a fresh
 * Guid and a callback that places the BlockObject at the given coordinates and orientation.
 * Finished and unfinished objects are added to the block service, and finished ones are then
 * marked finished. Previews get a Preview component, notify their preview listeners and are
 * deactivated, without entering the block service.
 */
using System;
using Timberborn.Coordinates;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class BlockObjectFactory
  {
    private readonly EntityService _entityService;
    private readonly BlockService _blockService;

    public BlockObjectFactory(EntityService entityService, BlockService blockService)
    {
      _entityService = entityService;
      _blockService = blockService;
    }

    public GameObject Create(BlockObject prefab, Vector3Int coordinates, Orientation orientation)
    {
      GameObject entity = CreateUnfinished(prefab, coordinates, orientation);
      // Marked only after the object is in the block service.
      entity.GetComponent<BlockObject>().MarkAsFinished();
      return entity;
    }

    public GameObject CreateUnfinished(BlockObject prefab, Vector3Int coordinates, Orientation orientation)
    {
      BlockObject blockObject = Instantiate(prefab, coordinates, orientation);
      _blockService.Add(blockObject);
      return blockObject.gameObject;
    }

    public GameObject CreatePreview(BlockObject prefab, Vector3Int coordinates, Orientation orientation)
    {
      BlockObject blockObject = Instantiate(prefab, coordinates, orientation);
      blockObject.gameObject.AddComponent<Preview>();
      blockObject.MarkAsPreview();
      // Stays inactive until Preview.Show activates it.
      blockObject.gameObject.SetActive(false);
      return blockObject.gameObject;
    }

    private BlockObject Instantiate(BlockObject prefab, Vector3Int coordinates, Orientation orientation)
    {
      GameObject entity = _entityService.Instantiate(prefab.gameObject, Guid.NewGuid(),
                                                     created => created.GetComponent<BlockObject>().Place(coordinates, orientation));
      return entity.GetComponent<BlockObject>();
    }
  }
}
