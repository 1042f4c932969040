using System.Net;
using System.Text;
using System.Text.Json;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SchoolApp.Tests;

internal static class Jwt
{
    /// <summary>An unsigned token whose payload holds the given claims, as the app reads them.</summary>
    internal static string Make(object claims) => "e30." + Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(claims)))
        .TrimEnd('=').Replace('+', '-').Replace('/', '_') + ".sig";

    internal static long In(TimeSpan span) => DateTimeOffset.UtcNow.Add(span).ToUnixTimeSeconds();
}

/// <summary>An HTTP listener on a free loopback port that answers with the handler's status and JSON body.</summary>
internal sealed class LocalHttp : IDisposable
{
    private readonly HttpListener _listener = new();
    internal readonly List<(string Path, string Body)> Requests = new();
    internal string Url { get; }

    internal LocalHttp(Func<string, string, (int Status, string Body)> handler)
    {
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); } catch { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var path = context.Request.Url.AbsolutePath;
                lock (Requests) Requests.Add((path, body));
                var (status, reply) = handler(path, body);
                var bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
    }

    public void Dispose() => _listener.Close();
}

/// <summary>
/// The one UI thread of the test run: Mono's WinForms serves a single message-loop thread, so every
/// window a test opens is created here.
/// </summary>
internal static class Ui
{
    private static readonly System.Windows.Forms.Control Host = Start();

    private static System.Windows.Forms.Control Start()
    {
        System.Windows.Forms.Control? host = null;
        using var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            host = new System.Windows.Forms.Control();
            host.CreateControl();
            ready.Set();
            System.Windows.Forms.Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        return host!;
    }

    internal static Task<T> Run<T>(Func<T> action)
    {
        var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Host.BeginInvoke(new Action(() =>
        {
            try { completion.SetResult(action()); }
            catch (Exception ex) { completion.SetException(ex); }
        }));
        return completion.Task;
    }
}

internal static class Wait
{
    /// <summary>Polls the condition every 100 ms, without blocking the thread, for up to 20 s; fails if it never holds.</summary>
    internal static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++) await Task.Delay(100);
        Assert.True(condition());
    }

    /// <summary>The control and all its descendants.</summary>
    internal static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control root) =>
        root.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
}
