namespace Timberborn.ToolSystem
{
  public class ToolManager
  {
    // Null while the default tool (plain selection) is active.
    public Tool ActiveTool { get; private set; }

    public void SwitchTool(Tool tool)
    {
      ActiveTool?.Exit();
      ActiveTool = tool;
    }

    public void SwitchToDefaultTool()
    {
      SwitchTool(null);
    }
  }
}
