namespace Timberborn.ToolSystem
{
  public abstract class Tool
  {
  }
}
