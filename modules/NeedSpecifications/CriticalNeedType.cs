/*
 * Enumerates the kinds of critical need a specification can declare.
 */
namespace Timberborn.NeedSpecifications
{
  public enum CriticalNeedType
  {
    None,
    State,
    Action,
  }
}
