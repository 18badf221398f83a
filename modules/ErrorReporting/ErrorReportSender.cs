using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;

namespace Timberborn.ErrorReporting
{
  public static class ErrorReportSender
  {
    // Read from the shipped setting; tests and tries point it at a local stand-in server.
    public static string ReportServerUrl { get; set; } =
      Resources.Load<TextAsset>("Settings/ReportServerUrl").text.Trim();

    public static bool SendErrorReport()
    {
      string newestReport = Directory.GetFiles(ErrorReporter.ErrorReportsFolder).MaxBy(File.GetLastWriteTimeUtc);
      using var client = new HttpClient();
      using var request = new HttpRequestMessage(HttpMethod.Post, ReportServerUrl)
      {
        Content = new StringContent(File.ReadAllText(newestReport))
      };
      try
      {
        using HttpResponseMessage response = client.Send(request);
        return response.IsSuccessStatusCode;
      }
      catch (HttpRequestException)
      {
        return false;
      }
    }
  }
}
