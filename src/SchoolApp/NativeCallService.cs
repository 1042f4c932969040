using System.Diagnostics;
using System.IO.Pipes;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

/// <summary>
/// The call as the main process sees it. The server gives the room and the media URL and token; the
/// call itself runs in a worker process of this program (NativeCallProcess) with its own window and
/// engine, spoken to over a named pipe in JSON lines. The worker's engine messages come back here:
/// state to StateChanged, the end of the call to Active false.
/// </summary>
internal sealed class NativeCallService : IDisposable
{
    internal static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(15) };
    private readonly AppConfig _config;
    private readonly object _gate = new();
    private NamedPipeServerStream? _pipe;
    private StreamWriter? _writer;
    private Process? _worker;
    private string? _room, _name;

    internal NativeCallService(AppConfig config) => _config = config;

    internal bool Active => _room != null;
    internal event Action<JsonElement?>? StateChanged;

    /// <summary>Starts a call in a chat thread, or answers or joins a room; the room for the web app.</summary>
    internal async Task<object?> StartAsync(string action, string id, bool video, bool background)
    {
        if (Active)
        {
            Open();
            return new { roomId = _room, roomName = _name };
        }
        var path = action == "start" ? $"/api/calls/threads/{Uri.EscapeDataString(id)}/start/" : $"/api/calls/rooms/{Uri.EscapeDataString(id)}/{action}/";
        using var room = JsonDocument.Parse(await PostAsync(path, new { video }));
        var roomId = room.RootElement.GetProperty("room_id").GetString()!;
        var name = room.RootElement.GetProperty("room_name").GetString() ?? "";
        var pipeName = "SchoolApp_Call_" + Guid.NewGuid().ToString("N");
        var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        var exe = typeof(NativeCallService).Assembly.Location;
        Process? worker = null;
        try
        {
            // Mono runs a managed .exe that Process.Start is given with the current runtime.
            worker = Process.Start(new ProcessStartInfo(exe, $"--native-call-worker {pipeName}") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe) })!;
            await pipe.WaitForConnectionAsync().WaitAsync(TimeSpan.FromSeconds(30));
        }
        catch
        {
            pipe.Dispose();
            try { worker?.Kill(); } catch (InvalidOperationException) { }
            _ = PostAsync($"/api/calls/rooms/{Uri.EscapeDataString(roomId)}/leave/", new { }).ContinueWith(_ => { });
            throw;
        }
        lock (_gate) { _pipe = pipe; _writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true }; _worker = worker; _room = roomId; _name = name; }
        Send(new
        {
            type = "connect", name, background, video,
            url = room.RootElement.GetProperty("url").GetString(), token = room.RootElement.GetProperty("token").GetString(),
            preferences = _config.Call
        });
        _ = ReadAsync(pipe, roomId);
        StateChanged?.Invoke(null);
        return new { roomId, roomName = name };
    }

    internal void Open() => Send(new { type = "open" });

    /// <summary>Passes a call command such as mute or deafen to the call window.</summary>
    internal void Command(string action) => Send(new { type = action });

    /// <summary>Ends the call here; with notifyServer, the server is told that this user left.</summary>
    internal async Task LeaveAsync(bool notifyServer)
    {
        var room = _room;
        if (room == null) return;
        Send(new { type = "leave" });
        End(room);
        if (!notifyServer) return;
        try { await PostAsync($"/api/calls/rooms/{Uri.EscapeDataString(room)}/leave/", new { }); }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException) { }
    }

    /// <summary>The server ended or cancelled this room.</summary>
    internal void HandleRemoteEnd(WebSocketMessage message)
    {
        if (message.RoomId != null && message.RoomId == _room && message.Event is "call.ended" or "call.cancelled")
            _ = LeaveAsync(false);
    }

    private async Task ReadAsync(NamedPipeServerStream pipe, string room)
    {
        using var reader = new StreamReader(pipe, Encoding.UTF8);
        try
        {
            string? line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                using var document = JsonDocument.Parse(line);
                var message = document.RootElement;
                switch (message.GetProperty("type").GetString())
                {
                    case "state": StateChanged?.Invoke(message.Clone()); break;
                    case "preferences":
                        _config.Call = message.GetProperty("preferences").Deserialize<CallPreferences>(Json) ?? _config.Call;
                        _config.Save();
                        break;
                    case "ended": case "leave": _ = LeaveAsync(true); break;
                    case "error" when message.GetProperty("fatal").GetBoolean():
                        var text = message.GetProperty("message").GetString() ?? "";
                        TrayApplication.Instance?.InvokeOnUIThread(() => TrayApplication.Instance.ShowBalloonTip(_config.DesktopLanguage == "en" ? "Call failed" : "Qo‘ng‘iroq bo‘lmadi", text));
                        _ = LeaveAsync(true);
                        break;
                }
            }
        }
        catch (Exception ex) when (ex is IOException or ObjectDisposedException or JsonException) { }
        // A worker that ended on its own has left the call too.
        if (_room == room) await LeaveAsync(true);
    }

    /// <summary>Forgets the room, lets the worker finish on its own for a few seconds, then stops it.</summary>
    private void End(string room)
    {
        Process? worker;
        NamedPipeServerStream? pipe;
        lock (_gate)
        {
            if (_room != room) return;
            worker = _worker; pipe = _pipe;
            _room = _name = null; _worker = null; _pipe = null; _writer = null;
        }
        StateChanged?.Invoke(null);
        Task.Run(() =>
        {
            try { if (worker != null && !worker.WaitForExit(5000)) worker.Kill(); }
            catch (InvalidOperationException) { }
            pipe?.Dispose();
            worker?.Dispose();
        });
    }

    private void Send(object message)
    {
        lock (_gate)
        {
            try { _writer?.WriteLine(JsonSerializer.Serialize(message, Json)); }
            catch (Exception ex) when (ex is IOException or ObjectDisposedException) { }
        }
    }

    private async Task<string> PostAsync(string path, object body)
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, _config.ApiBaseUrl.TrimEnd('/') + path)
        {
            Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json")
        };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _config.AuthToken);
        using var response = await Http.SendAsync(request);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    public void Dispose()
    {
        if (_room is { } room)
        {
            Send(new { type = "leave" });
            End(room);
        }
    }
}
