/*
 * Enum of bonus kinds: movement speed and working speed.
 */
namespace Timberborn.BonusSystem
{
  public enum BonusType
  {
    MovementSpeed,
    WorkingSpeed,
  }
}
