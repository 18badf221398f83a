/*
 * Five priority levels from lowest to highest; Prioritizable starts at Normal.
 */
namespace Timberborn.PrioritySystem
{
  public enum Priority
  {
    VeryLow,
    Low,
    Normal,
    High,
    VeryHigh,
  }
}
