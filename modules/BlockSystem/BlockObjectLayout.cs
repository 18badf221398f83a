/*
 * Declares BlockObjectLayout, an enum that defines no members.
 */
namespace Timberborn.BlockSystem
{
  public enum BlockObjectLayout
  {
  }
}
