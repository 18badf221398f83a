/*
 * Writes one text file per report into an ErrorReports folder under Unity's persistent data path.
 * The file holds the message, then the stack trace, and is named by local time to the millisecond.
 */
using System;
using System.IO;
using UnityEngine;

namespace Timberborn.ErrorReporting
{
  public class ErrorReporter
  {
    public static string ErrorReportsFolder => Path.Combine(Application.persistentDataPath, "ErrorReports");

    public void WriteReport(string condition, string stackTrace)
    {
      Directory.CreateDirectory(ErrorReportsFolder);
      string path = Path.Combine(ErrorReportsFolder, $"{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}.txt");
      File.WriteAllText(path, condition + "\n" + stackTrace);
    }
  }
}
