using Timberborn.Coordinates;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class BlockObjectCenter : MonoBehaviour
  {
    private BlockObject _blockObject;

    private void Awake() => _blockObject = GetComponent<BlockObject>();

    /// <summary>
    /// The middle of the object's footprint at the height of its lowest block.
    /// </summary>
    public Vector3 WorldCenterGrounded
    {
      get
      {
        (Vector3Int min, Vector3Int max) = BlockCalculations.Bounds(_blockObject.PositionedBlocks.Blocks);
        return CoordinateSystem.GridToWorld(new Vector3((min.x + max.x + 1) / 2f, (min.y + max.y + 1) / 2f, min.z));
      }
    }
  }
}
