/*
 * Static entry point taking a BlockObject for gizmo drawing.
 */
namespace Timberborn.BlockSystem
{
  public static class BlockGizmoRenderer
  {
    public static void DrawGizmos(BlockObject blockObject)
    {
    }
  }
}
