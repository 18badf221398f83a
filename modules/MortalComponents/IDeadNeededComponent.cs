namespace Timberborn.MortalComponents
{
  // Marks a component that stays in use once its entity is dead.
  public interface IDeadNeededComponent
  {
  }
}
