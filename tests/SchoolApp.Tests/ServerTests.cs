/*
 * Runs the server project as a child process shared by the whole test class, and checks the
 * desktop client's session, socket and reconnect code against it. SchoolServer builds the project
 * once, takes a free loopback port, starts the built DLL there and blocks until it answers. Its
 * helpers sign users in and send authorized requests, so a test can act as other users. Stop and
 * Start reuse the same port, which lets a test drop and restore the server under a connected
 * client.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace SchoolApp.Tests;

/// <summary>stubs/server, built by the fixture and run on a free loopback port.</summary>
public sealed class SchoolServer : IDisposable
{
    private static readonly HttpClient Http = new();
    private readonly string _dll;
    private Process? _process;
    internal string Url { get; }

    public SchoolServer()
    {
        var root = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(root.FullName, "stubs", "server", "server.csproj"))) root = root.Parent!;
        var project = Path.Combine(root.FullName, "stubs", "server");
        // A build that takes longer than five minutes or exits nonzero throws, so creating the
        // fixture fails and every test in the class fails with it.
        using (var build = Process.Start(new ProcessStartInfo("dotnet", $"build \"{project}\" -nologo -v q") { UseShellExecute = false })!)
            if (!build.WaitForExit(300_000) || build.ExitCode != 0) throw new InvalidOperationException("stubs/server did not build");
        _dll = Path.Combine(project, "bin", "Debug", "net10.0", "server.dll");
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        Start();
    }

    internal void Start()
    {
        _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{_dll}\" --port {new Uri(Url).Port}") { UseShellExecute = false, RedirectStandardOutput = true })!;
        // Stdout is redirected and read asynchronously so the child's output pipe keeps emptying;
        // the lines themselves are discarded.
        _process.BeginOutputReadLine();
        for (var i = 0; i < 100; i++)
        {
            // Any HTTP response, even an unauthorized one, means the server is up. A refused
            // connection comes out of Result as an AggregateException, so up to 100 tries 100 ms
            // apart allow about ten seconds.
            try { using var _ = Http.GetAsync(Url + "/api/auth/me").Result; return; }
            catch (AggregateException) { System.Threading.Thread.Sleep(100); }
        }
        throw new TimeoutException("stubs/server did not start");
    }

    /// <summary>
    /// Waiting for the exit releases the port before a later Start; Start must have run first.
    /// </summary>
    internal void Stop() { _process!.Kill(); _process.WaitForExit(); }

    internal async Task<string> SignInAsync(string username, string password = "student123")
    {
        using var body = new StringContent(JsonSerializer.Serialize(new { username, password }), Encoding.UTF8, "application/json");
        using var response = await Http.PostAsync(Url + "/api/auth/login", body);
        using var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        // The status is not checked, so a rejected login fails here when the body has no access
        // property.
        return json.RootElement.GetProperty("access").GetString()!;
    }

    internal async Task<JsonElement> GetAsync(string token, string path)
    {
        using var request = new HttpRequestMessage(HttpMethod.Get, Url + path);
        request.Headers.Authorization = new("Bearer", token);
        using var response = await Http.SendAsync(request);
        // Error bodies are parsed too; Clone keeps the returned element usable apart from the
        // parsed document.
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.Clone();
    }

    internal async Task<JsonElement> PostAsync(string token, string path, object? value = null)
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, Url + path) { Content = new StringContent(JsonSerializer.Serialize(value ?? new { }), Encoding.UTF8, "application/json") };
        request.Headers.Authorization = new("Bearer", token);
        using var response = await Http.SendAsync(request);
        // A non-success status throws HttpRequestException, which fails the test at the action the
        // server rejected.
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.Clone();
    }

    public void Dispose() { if (_process is { HasExited: false }) Stop(); }
}

/// <summary>
/// One SchoolServer serves every test in this class, so users, threads and posts persist from one
/// test to the next.
/// </summary>
public class ServerTests : IClassFixture<SchoolServer>
{
    private readonly SchoolServer _server;
    public ServerTests(SchoolServer server) => _server = server;

    private AppConfig Config(string token = "") => new() { ApiBaseUrl = _server.Url, WebAppUrl = _server.Url, WebSocketUrl = _server.Url.Replace("http", "ws") + "/ws/notifications/", AuthToken = token };

    [Fact]
    public async Task RememberedSignInRenewsAndReadsTheTimetable()
    {
        // The config starts with no token, so this refresh must succeed from the saved credentials
        // alone and set the user id.
        CredentialManager.SaveCredentials("student", "student123", _server.Url);
        var config = Config();
        config.RememberMe = true;
        Assert.True(await DesktopApi.RefreshAsync(config, config.AuthToken));
        Assert.Equal("1", config.UserId);
        var first = config.AuthToken;
        Assert.True(await DesktopApi.RefreshAsync(config, first));
        Assert.NotEqual(first, config.AuthToken);
        Assert.True(WallpaperCache.Valid(await DesktopApi.GetWallpaperAsync(config, default)));
    }

    [Fact]
    public async Task ARejectedPasswordForgetsTheRememberedCredentials()
    {
        CredentialManager.SaveCredentials("student", "wrong", _server.Url);
        var config = Config();
        config.RememberMe = true;
        config.RefreshToken = "not-a-token";
        // With a wrong saved password and an unusable refresh token, the refresh must fail and
        // also delete the saved credentials.
        Assert.False(await DesktopApi.RefreshAsync(config, config.AuthToken));
        Assert.False(CredentialManager.HasSavedCredentials());
    }

    [Fact]
    public async Task OtherUsersRequestsBecomeMessagesAndOwnMessagesAreDropped()
    {
        var me = await _server.SignInAsync("student");
        var other = await _server.SignInAsync("student2");
        var teacher = await _server.SignInAsync("teacher", "teacher123");
        var received = new BlockingCollection<WebSocketMessage>();
        using var client = new WebSocketClient(Config(me));
        // Messages queue in arrival order, and Next waits up to five seconds for each one.
        client.OnMessageReceived += received.Add;
        await client.ConnectAsync();
        WebSocketMessage Next() => received.TryTake(out var message, 5000) ? message : throw new TimeoutException();

        // The owner's post goes first, so finding the other user's post as the first message shows
        // the owner's own post was dropped, not delayed.
        await _server.PostAsync(me, "/api/chat/threads/1/messages/", new { body = "mine" });
        await _server.PostAsync(other, "/api/chat/threads/1/messages/", new { body = "hello" });
        var chat = Next();
        Assert.Equal((MessageType.Message, "1", "hello", "2", "Bekzod Tursunov"), (chat.Type, chat.ChatId, chat.Body, chat.SenderId, chat.SenderName));

        await _server.PostAsync(teacher, "/api/notifications/", new { title = "Marks", body = "New mark", url = "/marks" });
        var notice = Next();
        Assert.Equal((MessageType.Notification, "Marks", "New mark", "/marks"), (notice.Type, notice.Title, notice.Body, notice.NavigationPath));
        var news = (await _server.PostAsync(teacher, "/api/news/", new { title = "Sports day", body = "Friday" })).GetProperty("id").ToString();
        Assert.Equal((MessageType.NewsUpdate, "Sports day", news), (Next() is var n ? (n.Type, n.Title, n.NewsId) : default));

        var room = (await _server.PostAsync(other, "/api/calls/threads/1/start/", new { video = true })).GetProperty("room_id").GetString();
        var call = Next();
        Assert.Equal((MessageType.IncomingCall, room, "1", "Aziza & Bekzod", "Bekzod Tursunov", true), (call.Type, call.RoomId, call.ChatId, call.RoomName, call.CallerName, call.IsVideo));
        // Declining yields two messages in order: the raw call.declined event, then a CallEnded
        // message for the same room.
        await _server.PostAsync(me, $"/api/calls/rooms/{room}/decline/");
        Assert.Equal(("call.declined", room), (Next() is var d ? (d.Event, d.RoomId) : default));
        Assert.Equal((MessageType.CallEnded, "call.ended", room), (Next() is var e ? (e.Type, e.Event, e.RoomId) : default));
        // Nothing more may arrive within 300 ms, so no event was delivered twice.
        Assert.False(received.TryTake(out _, 300));
    }

    [Fact]
    public async Task ADroppedConnectionReconnectsWithBackoff()
    {
        var states = new BlockingCollection<(ConnectionState State, DateTime At)>();
        using var client = new WebSocketClient(Config(await _server.SignInAsync("student2")));
        // Each state is stamped with UTC time so the gaps between reconnect attempts can be
        // measured.
        client.OnConnectionStateChanged += state => states.Add((state, DateTime.UtcNow));
        await client.ConnectAsync();
        (ConnectionState State, DateTime At) Next() => states.TryTake(out var change, 15000) ? change : throw new TimeoutException();
        Assert.Equal(new[] { ConnectionState.Connecting, ConnectionState.Connected }, new[] { Next().State, Next().State });

        _server.Stop();
        var dropped = Next();
        var retry = Next();
        Assert.Equal((ConnectionState.Reconnecting, ConnectionState.Connecting), (dropped.State, retry.State));
        // The first retry must come about one second after the drop.
        Assert.InRange((retry.At - dropped.At).TotalMilliseconds, 900, 3000);
        // This retry fails because the server is down. Start blocks until the server answers
        // again, and the next attempt must come about two seconds after the failure, double the
        // first delay.
        var failed = Next();
        _server.Start();
        var second = Next();
        Assert.Equal((ConnectionState.Reconnecting, ConnectionState.Connecting, ConnectionState.Connected), (failed.State, second.State, Next().State));
        Assert.InRange((second.At - failed.At).TotalMilliseconds, 1900, 4000);
    }
}
