/*
 * Empty class with no members of its own.
 */
namespace Timberborn.StatusSystem
{
  public class StatusIconMaterials
  {
  }
}
