/*
 * Declares BlockStackable, an enum that defines no members.
 */
namespace Timberborn.BlockSystem
{
  public enum BlockStackable
  {
  }
}
