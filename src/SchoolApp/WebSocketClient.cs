/*
 * Keeps one authenticated notification WebSocket open in the background and turns its JSON text
 * frames into WebSocketMessage events. ConnectAsync starts RunConnectionLoopAsync under
 * _connectionGate. Each pass of that loop refreshes a token that is close to expiry, connects, and
 * runs ReceiveLoopAsync alongside HeartbeatAsync until the socket drops, then waits on a backoff
 * delay before trying again. Each loop is tied to its own CancellationTokenSource, and IsCurrent
 * compares it with _cts, so a loop replaced by Disconnect, UpdateAuthToken or Dispose stops
 * touching shared state. Whole text messages go through ProcessMessage, which maps the type field
 * to a MessageType and raises OnMessageReceived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SchoolApp
{
    public class WebSocketClient : IDisposable
    {
        private readonly AppConfig _config;
        /// <summary>
        /// Socket of the current connection attempt, held so Disconnect can abort it; it is set and
        /// cleared only under _connectionGate.
        /// </summary>
        private ClientWebSocket? _webSocket;
        /// <summary>
        /// Identifies the running session; replacing or nulling it makes IsCurrent false for the
        /// old loop.
        /// </summary>
        private CancellationTokenSource? _cts;
        private static readonly string LogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "websocket.log");
        private bool _disposed;
        private Task? _connectionLoop;
        /// <summary>
        /// Completes with true on the session's first successful connect, or is cancelled if the
        /// loop ends first; ConnectAsync hands this task out.
        /// </summary>
        private TaskCompletionSource<bool>? _firstConnection;
        /// <summary>
        /// Token the running session last connected with; UpdateAuthToken compares against it to
        /// skip a needless restart.
        /// </summary>
        private string? _connectionToken;
        private const int HeartbeatIntervalMs = 30000;

        public event Action<WebSocketMessage>? OnMessageReceived;
        public event Action<ConnectionState>? OnConnectionStateChanged;
        public event Action<string>? OnError;

        /// <summary>
        /// Changed only through SetState, so it raises OnConnectionStateChanged at most once per
        /// actual change.
        /// </summary>
        public ConnectionState State { get; private set; } = ConnectionState.Disconnected;
        /// <summary>
        /// Guards _cts, _webSocket, _connectionLoop, _firstConnection and _connectionToken; Monitor
        /// locks are re-entrant, so UpdateAuthToken and Dispose can call Disconnect and
        /// ConnectAsync while holding it.
        /// </summary>
        private readonly object _connectionGate = new();

        /// <summary>
        /// Wait in milliseconds before each reconnect, indexed by the attempt count and capped at
        /// the last entry.
        /// </summary>
        private readonly int[] _backoffDelays = { 1000, 2000, 5000, 10000, 30000, 60000 };

        public WebSocketClient(AppConfig config)
        {
            _config = config;
            Log($"WebSocketClient initialized. URL: {config.WebSocketUrl}");
        }

        /// <summary>
        /// Appends a timestamped line to the local log and swallows every error, so logging can
        /// never throw into the connection loop or callers.
        /// </summary>
        private void Log(string message)
        {
            try
            {
                var directory = Path.GetDirectoryName(LogPath);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var logLine = $"[{timestamp}] {message}{Environment.NewLine}";
                File.AppendAllText(LogPath, logLine);
                // Keep log file size reasonable
                var info = new FileInfo(LogPath);
                // Once the file passes 1 MiB, only the later half of its lines is kept; for
                // example, 20,000 lines become the last 10,000.
                if (info.Exists && info.Length > 1024 * 1024)
                {
                    var lines = File.ReadAllLines(LogPath);
                    File.WriteAllLines(LogPath, lines.Skip(lines.Length / 2).ToArray());
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a task for the first successful connect rather than for the whole session, so
        /// callers can await being online while reconnects go on in the background.
        /// </summary>
        public Task ConnectAsync()
        {
            CancellationTokenSource session;
            lock (_connectionGate)
            {
                // With no token or after Dispose, nothing starts and the returned task is already
                // complete.
                if (_disposed || string.IsNullOrWhiteSpace(_config.AuthToken))
                    return Task.CompletedTask;
                // A session that is live and still looping is reused, so repeated calls share one
                // socket and one first-connection task.
                if (_cts is { IsCancellationRequested: false } &&
                    _connectionLoop is { IsCompleted: false })
                    return _firstConnection!.Task;

                session = new CancellationTokenSource();
                _cts = session;
                _connectionToken = _config.AuthToken;
                // RunContinuationsAsynchronously keeps awaiting callers from running inline inside
                // the connection loop when the result is set.
                _firstConnection = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                _connectionLoop = RunConnectionLoopAsync(session, _firstConnection);
                return _firstConnection.Task;
            }
        }

        /// <summary>
        /// True only for the session currently stored in _cts, if it is not cancelled and the
        /// client is not disposed; stale loops use this to stop quietly.
        /// </summary>
        private bool IsCurrent(CancellationTokenSource session) =>
            !_disposed && !session.IsCancellationRequested && ReferenceEquals(_cts, session);

        /// <summary>
        /// State changes from a loop go through here, so a replaced session cannot overwrite the
        /// state of its successor.
        /// </summary>
        private void SetSessionState(CancellationTokenSource session, ConnectionState state)
        {
            lock (_connectionGate)
            {
                if (IsCurrent(session)) SetState(state);
            }
        }

        /// <summary>
        /// Reads the exp claim from the JWT payload and refreshes when under five minutes remain;
        /// returns false when no refresh was attempted or parsing failed.
        /// </summary>
        private async Task<bool> TryRefreshTokenIfNeeded()
        {
            if (string.IsNullOrEmpty(_config.AuthToken) || string.IsNullOrEmpty(_config.RefreshToken))
            {
                Log("No tokens available for refresh check");
                return false;
            }

            try
            {
                var parts = _config.AuthToken.Split('.');
                // Anything that is not three dot-separated JWT segments is left alone.
                if (parts.Length != 3) return false;

                var payload = parts[1];
                // Base64url drops padding, so it is restored to a multiple of four: a 10-character
                // payload gets (4 - 2) % 4 = 2 '=' signs, while a 12-character one gets (4 - 0) %
                // 4 = 0.
                var padded = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                // Maps the URL-safe alphabet back to standard Base64 before decoding.
                var jsonBytes = Convert.FromBase64String(padded.Replace('-', '+').Replace('_', '/'));
                var json = Encoding.UTF8.GetString(jsonBytes);

                using var doc = JsonDocument.Parse(json);
                if (doc.RootElement.TryGetProperty("exp", out var expProp))
                {
                    var exp = DateTimeOffset.FromUnixTimeSeconds(expProp.GetInt64());
                    var now = DateTimeOffset.UtcNow;
                    var timeLeft = exp - now;

                    Log($"Token expires at: {exp.LocalDateTime}, time left: {timeLeft.TotalMinutes:F1} minutes");

                    // Refresh if less than 5 minutes left
                    if (timeLeft.TotalMinutes < 5)
                    {
                        Log("Token expired or about to expire, refreshing...");
                        return await RefreshTokenAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"Failed to check token expiry: {ex.Message}");
            }

            return false;
        }

        private Task<bool> RefreshTokenAsync() =>
            DesktopApi.RefreshAsync(_config, _config.AuthToken);

        /// <summary>
        /// Runs a single session until it is cancelled or replaced, reconnecting with backoff after
        /// every failure or close; the outer finally always settles the first-connection task and
        /// releases the session.
        /// </summary>
        private async Task RunConnectionLoopAsync(CancellationTokenSource session, TaskCompletionSource<bool> first)
        {
            var reconnectAttempt = 0;
            try
            {
                while (IsCurrent(session))
                {
                    using var socket = new ClientWebSocket();
                    // Stays at MaxValue if connecting fails, which makes the connection age
                    // negative below, so a failed connect never resets the backoff.
                    var connectedAt = DateTime.MaxValue;
                    try
                    {
                        // Check and refresh token if needed before connecting
                        await TryRefreshTokenIfNeeded();
                        // The refresh awaited above may take time, so the session is checked again
                        // before any shared state is written.
                        if (!IsCurrent(session)) break;

                        var token = _config.AuthToken;
                        lock (_connectionGate)
                        {
                            // Checked inside the lock so Disconnect cannot run between the check
                            // and the publishing of this socket.
                            if (!IsCurrent(session)) break;
                            _webSocket = socket;
                            _connectionToken = token;
                        }
                        SetSessionState(session, ConnectionState.Connecting);
                        socket.Options.SetRequestHeader("Origin", _config.WebAppUrl);
                        // The token is sent both as an Authorization header and as a query param.
                        socket.Options.SetRequestHeader("Authorization", $"Bearer {token}");
                        socket.Options.KeepAliveInterval = TimeSpan.FromSeconds(30);
                        // Adds the token as a query parameter with & when the configured URL
                        // already has a query, otherwise with ?.
                        var separator = _config.WebSocketUrl.Contains('?') ? "&" : "?";
                        var uri = new Uri($"{_config.WebSocketUrl}{separator}token={Uri.EscapeDataString(token)}");
                        Log($"Connecting notification socket");
                        await socket.ConnectAsync(uri, session.Token);
                        if (!IsCurrent(session)) break;

                        connectedAt = DateTime.UtcNow;
                        SetSessionState(session, ConnectionState.Connected);
                        first.TrySetResult(true);
                        // Linked to the session so Disconnect stops the heartbeat, and separate so
                        // the end of the receive loop can stop it on its own.
                        using var heartbeatCts = CancellationTokenSource.CreateLinkedTokenSource(session.Token);
                        var heartbeatTask = HeartbeatAsync(socket, heartbeatCts.Token);
                        Exception? receiveError = null;
                        try
                        {
                            await ReceiveLoopAsync(socket, session);
                        }
                        catch (Exception ex)
                        {
                            receiveError = ex;
                        }
                        // The heartbeat is stopped and awaited before any receive error is
                        // rethrown, so no ping is still in flight when the socket is aborted in
                        // finally.
                        heartbeatCts.Cancel();
                        await heartbeatTask;
                        if (receiveError != null)
                            ExceptionDispatchInfo.Capture(receiveError).Throw();
                    }
                    catch (OperationCanceledException) when (session.IsCancellationRequested)
                    {
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Errors from a session that was already replaced are dropped, so no stale
                        // OnError is raised.
                        if (!IsCurrent(session))
                            break;
                        Log($"Notification connection failed: {ex.GetType().Name}");
                        OnError?.Invoke("Notification connection interrupted");
                    }
                    finally
                    {
                        // Abort rather than a close handshake ends the socket at once, whether it
                        // failed, closed or was cancelled.
                        socket.Abort();
                        lock (_connectionGate)
                        {
                            // Cleared only if no newer session has installed its own socket in the
                            // meantime.
                            if (ReferenceEquals(_webSocket, socket)) _webSocket = null;
                        }
                    }

                    if (!IsCurrent(session))
                        break;
                    // A connection that lasted at least 30 seconds resets the backoff; one that
                    // dropped after 10 seconds keeps counting upward.
                    if ((DateTime.UtcNow - connectedAt).TotalSeconds >= 30)
                        reconnectAttempt = 0;
                    // Attempt 0 waits 1000 ms, attempt 3 waits 10000 ms, and attempt 5 and every
                    // later one waits 60000 ms.
                    var delay = _backoffDelays[Math.Min(reconnectAttempt++, _backoffDelays.Length - 1)];
                    SetSessionState(session, ConnectionState.Reconnecting);
                    Log($"Reconnecting in {delay}ms");
                    // Cancelling the session during this wait throws OperationCanceledException,
                    // which the outer filter catches so the loop ends.
                    await Task.Delay(delay, session.Token);
                }
            }
            catch (OperationCanceledException) when (session.IsCancellationRequested)
            {
            }
            finally
            {
                // Has no effect if the first connect already succeeded; otherwise waiting
                // ConnectAsync callers see cancellation.
                first.TrySetCanceled();
                lock (_connectionGate)
                {
                    // Fields are cleared only when this session still owns them, so a newer
                    // session started by UpdateAuthToken is left alone.
                    if (ReferenceEquals(_cts, session))
                    {
                        _cts = null;
                        _connectionLoop = null;
                    }
                }
                session.Dispose();
            }
        }

        /// <summary>
        /// Gathers the fragments of each text message in one stream until EndOfMessage, then
        /// dispatches the whole text; non-text frames are skipped.
        /// </summary>
        private async Task ReceiveLoopAsync(ClientWebSocket socket, CancellationTokenSource session)
        {
            var buffer = new byte[4096];
            using var message = new MemoryStream();
            while (IsCurrent(session) && socket.State == WebSocketState.Open)
            {
                var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), session.Token);
                // A close frame ends the loop normally, and the caller then moves on to the
                // reconnect delay.
                if (result.MessageType == WebSocketMessageType.Close) break;
                if (result.MessageType != WebSocketMessageType.Text) continue;
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage) continue;
                if (IsCurrent(session))
                    ProcessMessage(Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length));
                // Resetting the length reuses the same stream for the next message.
                message.SetLength(0);
            }
        }

        /// <summary>
        /// Sends a JSON ping every HeartbeatIntervalMs until cancelled; if a send fails, aborting
        /// the socket makes the pending receive fail, which leads the loop to reconnect.
        /// </summary>
        private static async Task HeartbeatAsync(ClientWebSocket socket, CancellationToken cancellation)
        {
            using var timer = new PeriodicTimer(TimeSpan.FromMilliseconds(HeartbeatIntervalMs));
            var ping = Encoding.UTF8.GetBytes("{\"type\":\"ping\"}");
            try
            {
                while (await timer.WaitForNextTickAsync(cancellation))
                    await socket.SendAsync(new ArraySegment<byte>(ping), WebSocketMessageType.Text, true, cancellation);
            }
            catch (OperationCanceledException) when (cancellation.IsCancellationRequested) { }
            catch
            {
                socket.Abort();
            }
        }

        /// <summary>
        /// Turns one JSON text message into a WebSocketMessage and raises OnMessageReceived; any
        /// parse or access error is logged with up to 300 characters of the input and the message
        /// is dropped.
        /// </summary>
        private void ProcessMessage(string json)
        {
            try
            {
                Log($"Received message: {json.Substring(0, Math.Min(json.Length, 200))}...");

                using var doc = JsonDocument.Parse(json);
                var root = doc.RootElement;

                // Handle type field as string
                if (!root.TryGetProperty("type", out var typeProp))
                {
                    Log("Message has no type field, ignoring");
                    return;
                }

                var typeStr = typeProp.GetString() ?? "";
                Log($"Message type string: {typeStr}");

                // Handle ping/pong silently
                if (typeStr == "ping" || typeStr == "pong" || typeStr == "presence.update" || typeStr == "call.participant_joined")
                {
                    return;
                }

                var msg = new WebSocketMessage { Event = typeStr };
                switch (typeStr)
                {
                    case "call.incoming":
                        msg.Type = MessageType.IncomingCall;
                        msg.RoomId = root.TryGetProperty("room_id", out var ri) ? ri.GetString() : null;
                        msg.ChatId = root.TryGetProperty("thread_id", out var chatId) ? chatId.GetString() : null;
                        msg.RoomName = root.TryGetProperty("thread_title", out var trt) ? trt.GetString() : "Incoming Call";
                        msg.IsVideo = root.TryGetProperty("allow_video", out var iv) && iv.GetBoolean();
                        if (root.TryGetProperty("caller", out var caller))
                        {
                            // The caller's name falls back from full_name to username, then to
                            // "Unknown".
                            msg.CallerName = caller.TryGetProperty("full_name", out var un) ? un.GetString()
                                : caller.TryGetProperty("username", out var u) ? u.GetString() : "Unknown";
                            msg.SenderAvatar = caller.TryGetProperty("avatar", out var av) ? av.GetString() : null;
                        }
                        Log($"Incoming call from {msg.CallerName}");
                        break;

                    // Each of these terminations is reported as CallEnded; Event still carries the
                    // specific type string.
                    case "call.declined":
                    case "call.ended":
                    case "call.answered":
                    case "call.cancelled":
                    case "call.participant_left":
                        msg.Type = MessageType.CallEnded;
                        msg.RoomId = root.TryGetProperty("room_id", out var eri) ? eri.GetString() : null;
                        // participant takes precedence over ended_by, and a JSON null value is
                        // treated as if the property were absent.
                        if (root.TryGetProperty("participant", out var participant) && participant.ValueKind != JsonValueKind.Null)
                        {
                            msg.CallerName = participant.TryGetProperty("full_name", out var pn) ? pn.GetString()
                                : participant.TryGetProperty("username", out var pu) ? pu.GetString() : null;
                        }
                        else if (root.TryGetProperty("ended_by", out var endedBy) && endedBy.ValueKind != JsonValueKind.Null)
                        {
                            msg.CallerName = endedBy.TryGetProperty("full_name", out var en) ? en.GetString()
                                : endedBy.TryGetProperty("username", out var eu) ? eu.GetString() : null;
                        }
                        Log($"Call terminated ({typeStr}): {msg.RoomId}");
                        break;

                    case "new_message":
                    case "message.created":
                        msg.Type = MessageType.Message;
                        // Fields come from a nested payload object when one is present, otherwise
                        // from the root; thread_id is still always read from the root.
                        var payload = root.TryGetProperty("payload", out var messagePayload) &&
                                      messagePayload.ValueKind == JsonValueKind.Object
                            ? messagePayload
                            : root;
                        msg.ChatId = root.TryGetProperty("thread_id", out var pcid) ? pcid.GetString() : null;
                        if (payload.ValueKind == JsonValueKind.Object)
                        {
                            // ToString accepts both numeric and string ids.
                            msg.Id = payload.TryGetProperty("id", out var mid) ? mid.ToString() : null;
                            msg.SenderId = payload.TryGetProperty("sender_id", out var sid) ? sid.ToString() : null;
                            msg.Body = payload.TryGetProperty("body", out var body) ? body.GetString() : "";
                            if (payload.TryGetProperty("sender", out var sender) && sender.ValueKind == JsonValueKind.Object)
                            {
                                msg.SenderName = sender.TryGetProperty("full_name", out var sn) ? sn.GetString()
                                    : sender.TryGetProperty("username", out var su) ? su.GetString() : "Someone";
                                msg.SenderAvatar = sender.TryGetProperty("avatar", out var sa) ? sa.GetString() : null;
                                // sender.id overrides the top-level sender_id and is also copied
                                // into Data as a string, for example the number 42 becomes "42".
                                if (sender.TryGetProperty("id", out var sid2))
                                {
                                    msg.SenderId = sid2.ToString();
                                    msg.Data ??= new();
                                    if (sid2.ValueKind == JsonValueKind.Number)
                                        msg.Data["sender_id"] = sid2.GetInt32().ToString();
                                    else if (sid2.ValueKind == JsonValueKind.String)
                                        msg.Data["sender_id"] = sid2.GetString() ?? "";
                                }
                            }
                        }
                        Log($"New message from {msg.SenderName}: {msg.Body?.Substring(0, Math.Min(msg.Body?.Length ?? 0, 50))}");
                        break;

                    case "notification.count":
                        return; // Don't dispatch, just skip

                    case "notification":
                    case "desktop_notification":
                        msg.Type = MessageType.Notification;
                        msg.Title = root.TryGetProperty("title", out var ntitle) ? ntitle.GetString() : "Notification";
                        msg.Body = root.TryGetProperty("body", out var nbody) ? nbody.GetString() : "";
                        msg.ImageUrl = root.TryGetProperty("image_url", out var nimg) ? nimg.GetString() : null;
                        // NavigationPath is set only when data is an object holding a string url;
                        // otherwise it stays null.
                        if (root.TryGetProperty("data", out var notificationData) &&
                            notificationData.ValueKind == JsonValueKind.Object &&
                            notificationData.TryGetProperty("url", out var notificationUrl) &&
                            notificationUrl.ValueKind == JsonValueKind.String)
                            msg.NavigationPath = notificationUrl.GetString();
                        break;

                    case "news_update":
                        msg.Type = MessageType.NewsUpdate;
                        msg.Title = root.TryGetProperty("title", out var newsTitle) ? newsTitle.GetString() : "News";
                        msg.Body = root.TryGetProperty("body", out var newsBody) ? newsBody.GetString() : "";
                        msg.NewsId = root.TryGetProperty("news_id", out var newsId) ? newsId.GetString() : null;
                        break;

                    default:
                        Log($"Unknown message type: {typeStr}, ignoring");
                        return; // Don't dispatch unknown messages
                }

                // Chat messages sent by the signed-in user are dropped, so the user is not
                // notified of their own messages.
                if (msg.Type == MessageType.Message &&
                    !string.IsNullOrEmpty(msg.SenderId) &&
                    msg.SenderId == DesktopSession.CurrentUserId(_config))
                    return;
                Log($"Dispatching message to handlers: Type={msg.Type}, SenderName={msg.SenderName}, Body={msg.Body?.Substring(0, Math.Min(msg.Body?.Length ?? 0, 30))}");
                // Raised from the connection loop while it is processing, and not marshalled to
                // any particular thread.
                OnMessageReceived?.Invoke(msg);
            }
            catch (Exception ex)
            {
                Log($"Failed to parse WebSocket message: {ex.Message}. JSON: {json.Substring(0, Math.Min(json.Length, 300))}");
            }
        }

        /// <summary>
        /// Callers hold _connectionGate, so OnConnectionStateChanged handlers run while the lock is
        /// held.
        /// </summary>
        private void SetState(ConnectionState state)
        {
            if (State != state)
            {
                Log($"State changed: {State} -> {state}");
                State = state;
                OnConnectionStateChanged?.Invoke(state);
            }
        }

        /// <summary>
        /// Nulling _cts before cancelling makes IsCurrent false at once, so the old loop's finally
        /// leaves the fields alone and it makes no further state changes.
        /// </summary>
        public void Disconnect()
        {
            lock (_connectionGate)
            {
                var session = _cts;
                _cts = null;
                _firstConnection?.TrySetCanceled();
                if (session != null)
                    session.Cancel();
                _webSocket?.Abort();
                _webSocket = null;
                _connectionLoop = null;
                SetState(ConnectionState.Disconnected);
            }
        }

        /// <summary>
        /// Restarts the session unless the running loop already connected with this exact token;
        /// the new token is stored in the config either way.
        /// </summary>
        public void UpdateAuthToken(string token)
        {
            lock (_connectionGate)
            {
                _config.AuthToken = token;
                if (_connectionToken == token && _cts is { IsCancellationRequested: false } &&
                    _connectionLoop is { IsCompleted: false })
                    return;
                // Disconnect and ConnectAsync run under the same lock, so no other caller can see
                // the client half-restarted.
                Disconnect();
                _ = ConnectAsync();
            }
        }

        public void Dispose()
        {
            lock (_connectionGate)
            {
                if (_disposed) return;
                // Setting the flag first makes the ConnectAsync guard refuse any later start.
                _disposed = true;
                Disconnect();
            }
        }
    }

    /// <summary>
    /// Flat message passed to OnMessageReceived; which fields are filled depends on Type, as set in
    /// ProcessMessage.
    /// </summary>
    public class WebSocketMessage
    {
        public string? Event { get; set; }
        public string? NavigationPath { get; set; }
        public MessageType Type { get; set; }
        public string? Id { get; set; }
        public string? Title { get; set; }
        public string? Body { get; set; }
        public string? ImageUrl { get; set; }
        public string? SenderName { get; set; }
        public string? SenderId { get; set; }
        public string? SenderAvatar { get; set; }
        public string? ChatId { get; set; }
        public string? RoomId { get; set; }
        public string? RoomName { get; set; }
        public string? NewsId { get; set; }
        public string? CallerId { get; set; }
        public string? CallerName { get; set; }
        public bool? IsVideo { get; set; }
        /// <summary>
        /// Filled only for chat messages whose sender object has an id, under the sender_id key.
        /// </summary>
        public Dictionary<string, object>? Data { get; set; }
        /// <summary>
        /// Defaults to the UTC time the message object was created.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.UtcNow;
    }
}
