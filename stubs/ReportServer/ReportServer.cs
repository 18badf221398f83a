// Stands in for the maker's report server: a local HTTP listener that takes posted error reports, or refuses them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ReportServer
{
  public sealed class ReportServer : IDisposable
  {
    private readonly HttpListener _listener = new HttpListener();
    private readonly bool _accepts;

    public ReportServer(bool accepts)
    {
      _accepts = accepts;
      Url = $"http://127.0.0.1:{FreePort()}/";
      _listener.Prefixes.Add(Url);
      _listener.Start();
      Task.Run(Serve);
    }

    public string Url { get; }

    public ConcurrentQueue<string> Reports { get; } = new ConcurrentQueue<string>();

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
        if (_accepts)
        {
          using var reader = new StreamReader(context.Request.InputStream);
          Reports.Enqueue(await reader.ReadToEndAsync());
        }
        context.Response.StatusCode = _accepts ? 200 : 500;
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
