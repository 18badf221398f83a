// Stands in for the maker's report server: a local HTTP listener that takes error reports posted to its report path, or refuses them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace ReportServer
{
  public sealed class ReportServer : IDisposable
  {
    private static readonly string SettingPath = "resources/Settings/ReportServerUrl.txt";
    private readonly HttpListener _listener = new HttpListener();
    private readonly bool _accepts;

    public ReportServer(bool accepts) : this(accepts, $"http://127.0.0.1:{FreePort()}/error-reports")
    {
    }

    private ReportServer(bool accepts, string url)
    {
      _accepts = accepts;
      Url = url;
      _listener.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
      _listener.Start();
      Task.Run(Serve);
    }

    public string Url { get; }

    public ConcurrentQueue<string> Reports { get; } = new ConcurrentQueue<string>();

    // Run from the repository root, it takes the reports that a run of the program sends to the shipped setting.
    public static void Main()
    {
      using var server = new ReportServer(true, File.ReadAllText(SettingPath).Trim());
      Console.WriteLine($"Taking error reports at {server.Url} (Ctrl+C stops).");
      Thread.Sleep(Timeout.Infinite);
    }

    public void Dispose() => _listener.Close();

    private async Task Serve()
    {
      while (_listener.IsListening)
      {
        HttpListenerContext context;
        try
        {
          context = await _listener.GetContextAsync();
        }
        catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
        {
          return;
        }
        using var reader = new StreamReader(context.Request.InputStream);
        string report = await reader.ReadToEndAsync();
        bool taken = _accepts && context.Request.HttpMethod == "POST"
                     && context.Request.Url.AbsolutePath == new Uri(Url).AbsolutePath && report.Length > 0;
        if (taken)
        {
          Reports.Enqueue(report);
          Console.WriteLine(report);
        }
        context.Response.StatusCode = taken ? 200 : 400;
        context.Response.Close();
      }
    }

    private static int FreePort()
    {
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }
  }
}
