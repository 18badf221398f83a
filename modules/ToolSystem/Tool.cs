/*
 * Base class for tools; Exit is a hook that does nothing unless overridden.
 */
namespace Timberborn.ToolSystem
{
  public abstract class Tool
  {
    public virtual void Exit()
    {
    }
  }
}
