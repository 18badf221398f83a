/*
 * Keeps the ten latest timed task entries of one named thread, each optionally with the exception
 * it threw, and formats them for output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Timberborn.Multithreading
{
  public class ParallelizerLog
  {
    private static readonly int MaxEntries = 10;
    private readonly Queue<(string Task, long TickNumber, long ElapsedTicks, Exception Exception)> _entries = new();

    public string ThreadName { get; }

    public ParallelizerLog(string threadName)
    {
      ThreadName = threadName;
    }

    public void AddEntry(string task, long tickNumber, long elapsedTicks, Exception exception = null)
    {
      _entries.Enqueue((task, tickNumber, elapsedTicks, exception));
      // Trims after enqueueing, so the eleventh entry pushes out the first.
      if (_entries.Count > MaxEntries)
      {
        _entries.Dequeue();
      }
    }

    /// <summary>
    /// Matches by reference, so an equal but distinct exception object is not found.
    /// </summary>
    public bool HasThrownException(Exception exception) =>
      _entries.Any(entry => ReferenceEquals(entry.Exception, exception));

    public IEnumerable<string> GetLogs(NumberFormatInfo numberFormat) =>
      _entries.Select(entry => string.Format(numberFormat, "Tick {0:N}: {1} took {2:N} ticks{3}",
          entry.TickNumber, entry.Task, entry.ElapsedTicks, entry.Exception != null ? " and threw" : ""));
  }
}
