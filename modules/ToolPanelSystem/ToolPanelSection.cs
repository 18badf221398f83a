/*
 * Sections of the tool panel that fragments are placed in.
 */
namespace Timberborn.ToolPanelSystem
{
  public enum ToolPanelSection
  {
    AboveCommonFooter
  }
}
