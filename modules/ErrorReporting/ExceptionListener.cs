/*
 * Subscribes to Unity's log stream on load. For the first logged exception only, it writes a
 * report and raises FirstUncaughtException.
 */
using System;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.ErrorReporting
{
  public class ExceptionListener : ILoadableSingleton
  {
    private readonly ErrorReporter _errorReporter;
    private bool _exceptionCaught;

    /// <summary>
    /// Static, so listeners can subscribe without a reference to the singleton; each listener
    /// instance raises it at most once.
    /// </summary>
    public static event EventHandler FirstUncaughtException;

    public ExceptionListener(ErrorReporter errorReporter)
    {
      _errorReporter = errorReporter;
    }

    public void Load()
    {
      Application.logMessageReceived += OnLogMessageReceived;
    }

    private void OnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
      if (type == LogType.Exception && !_exceptionCaught)
      {
        // Set first, so an exception logged again during the write or the event is ignored.
        _exceptionCaught = true;
        _errorReporter.WriteReport(condition, stackTrace);
        FirstUncaughtException?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
