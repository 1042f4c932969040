using System.Net.Http.Headers;
using NAudio.Wave;

namespace SchoolApp;

/// <summary>
/// Rings for an incoming call until it is answered, declined or ended: a looping ringtone and the
/// incoming-call toast. The main window, when open, shows the ringing call instead.
/// </summary>
public sealed class CallHandler : IDisposable
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(10) };
    private static readonly string LogPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "calls.log");
    private readonly AppConfig _config;
    private readonly NotificationHandler _notifications;
    private readonly object _gate = new();
    private WaveOutEvent? _player;
    private Mp3FileReader? _ringtone;
    private WebSocketMessage? _ringing;

    public CallHandler(AppConfig config, NotificationHandler notifications)
    {
        _config = config;
        _notifications = notifications;
    }

    public void HandleIncomingCall(WebSocketMessage message)
    {
        Log($"Incoming call {message.RoomId} from {message.CallerName}");
        lock (_gate) _ringing = message;
        _notifications.ShowIncomingCall(message);
        StartRingtone();
        if (TrayApplication.Instance?.GetMainWindow() is { Visible: true }) ShowCallInMainWindow();
    }

    /// <summary>Stops the ringing and shows the ringing call's thread in the web app, once per call.</summary>
    public void ShowCallInMainWindow()
    {
        StopRingtone();
        WebSocketMessage? call;
        lock (_gate) { call = _ringing; _ringing = null; }
        if (call?.ChatId is { Length: > 0 } thread)
            TrayApplication.Instance?.GetMainWindow()?.NavigateTo($"/messages?thread={Uri.EscapeDataString(thread)}");
    }

    public void DeclineCall(string roomId)
    {
        Stop(roomId);
        _ = Task.Run(async () =>
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, $"{_config.ApiBaseUrl.TrimEnd('/')}/api/calls/rooms/{Uri.EscapeDataString(roomId)}/decline/");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _config.AuthToken);
                using var response = await Http.SendAsync(request);
                Log($"Declined {roomId}: {(int)response.StatusCode}");
            }
            catch (Exception ex) { Log($"Decline failed: {ex.Message}"); }
        });
    }

    /// <summary>Any end of a call (answered elsewhere, declined, cancelled, ended) stops its ringing.</summary>
    public void HandleCallEnded(WebSocketMessage message)
    {
        if (!string.IsNullOrEmpty(message.RoomId)) Stop(message.RoomId);
    }

    private void Stop(string roomId)
    {
        lock (_gate) if (_ringing?.RoomId == roomId) _ringing = null;
        StopRingtone();
        _notifications.DismissCallNotification(roomId);
    }

    private void StartRingtone()
    {
        lock (_gate)
        {
            if (_player != null) return;
            try
            {
                // The web app's ringtone saved under local app data comes first, as for the other sounds.
                var saved = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "ringtone.mp3");
                var path = File.Exists(saved) ? saved : Path.Combine(AppContext.BaseDirectory, "Resources", "ringtone.mp3");
                _ringtone = new Mp3FileReader(path);
                _player = new WaveOutEvent();
                _player.PlaybackStopped += (_, _) => Loop();
                _player.Init(_ringtone);
                _player.Play();
            }
            catch (Exception ex)
            {
                Log($"Ringtone playback failed: {ex.Message}");
                DisposePlayer();
            }
        }
    }

    private void Loop()
    {
        lock (_gate)
        {
            if (_player == null || _ringtone == null) return;
            _ringtone.Position = 0;
            _player.Play();
        }
    }

    private void StopRingtone()
    {
        lock (_gate) DisposePlayer();
    }

    private void DisposePlayer()
    {
        var player = _player;
        _player = null;
        player?.Dispose();
        _ringtone?.Dispose();
        _ringtone = null;
    }

    private static void Log(string message)
    {
        try { File.AppendAllText(LogPath, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] {message}{Environment.NewLine}"); }
        catch { }
    }

    public void Dispose() => StopRingtone();
}
