// Stand-in for the engine's Debug log: an exception goes to Application.logMessageReceived.
using System;

namespace UnityEngine
{
  public static class Debug
  {
    public static void LogException(Exception exception)
    {
      Console.Error.WriteLine(exception);
      Application.Log($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace ?? "",
                      LogType.Exception);
    }
  }
}
