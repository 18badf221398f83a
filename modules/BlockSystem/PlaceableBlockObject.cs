/*
 * Placement data for a block object: tool group and order, layout, custom pivot, and a dev-mode
 * tool flag.
 */
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class PlaceableBlockObject : MonoBehaviour
  {
    public string ToolGroupId;
    public int ToolOrder;
    public BlockObjectLayout Layout;
    public CustomPivotSpecification CustomPivot;
    public bool DevModeTool;
  }
}
