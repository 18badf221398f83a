using System;

namespace Timberborn.Persistence
{
  /// <summary>
  /// Marks code that still reads saves from before the given date.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public class BackwardCompatibleAttribute : Attribute
  {
    public DateTime Date { get; }

    public BackwardCompatibleAttribute(int year, int month, int day)
    {
      Date = new DateTime(year, month, day);
    }
  }
}
