using System;

namespace Timberborn.Persistence
{
  /// <summary>
  /// Marks code that still reads saves from before the given date.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public class BackwardCompatibleAttribute : Attribute
  {
    public BackwardCompatibleAttribute(int year, int month, int day)
    {
    }
  }
}
