// Stand-in for the engine's Debug log: every entry goes to Application.logMessageReceived.
using System;

namespace UnityEngine
{
  public static class Debug
  {
    public static void Log(object message) => Application.Log(message?.ToString(), "", LogType.Log);

    public static void LogWarning(object message)
    {
      Console.Error.WriteLine("Warning: " + message);
      Application.Log(message?.ToString(), "", LogType.Warning);
    }

    public static void LogError(object message)
    {
      Console.Error.WriteLine("Error: " + message);
      Application.Log(message?.ToString(), "", LogType.Error);
    }

    public static void LogException(Exception exception)
    {
      Console.Error.WriteLine(exception);
      Application.Log($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace ?? "",
                      LogType.Exception);
    }
  }
}
