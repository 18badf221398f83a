/*
 * Posts the most recently written error report file as plain text to ReportServerUrl and returns
 * whether the server accepted it. The call is synchronous and blocks until the server answers or
 * the request fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Timberborn.ErrorReporting
{
  public static class ErrorReportSender
  {
    // Read from the shipped setting, which names the stand-in server on this machine; tests set their own.
    public static string ReportServerUrl { get; set; } =
      Resources.Load<TextAsset>("Settings/ReportServerUrl").text.Trim();

    public static bool SendErrorReport()
    {
      // Chooses the report by last write time, not by file name.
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
      catch (Exception exception) when (exception is HttpRequestException or TaskCanceledException)
      {
        return false;
      }
    }
  }
}
