/*
 * Empty event that NewbornSpawner posts after each spawn; it carries no data.
 */
namespace Timberborn.Reproduction
{
  public class BeaverBornEvent
  {
  }
}
