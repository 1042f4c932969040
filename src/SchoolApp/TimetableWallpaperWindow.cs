/*
 * Shows a timetable web page in a WebView2 control, either as a borderless window attached to the
 * desktop on one monitor or as an ordinary preview window, and feeds it JSON snapshots fetched
 * from the server or loaded from a per-account cache. Control starts at Shown, which calls
 * InitializeAsync; once navigation completes, the window is marked ready and the refresh, pointer
 * and activity timers start. UpdateActivityAsync is the single switch between running and paused,
 * driven by timer ticks and by lock, display, sleep and network events that QueueActivity marshals
 * onto the UI thread. Every message to the page goes through Send, which drops it while paused, so
 * each resume re-sends the current state.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SchoolApp;

internal sealed class TimetableWallpaperWindow : Form
{
    /// <summary>
    /// Identifies the power setting registered in OnHandleCreated and matched in WndProc.
    /// </summary>
    private static readonly Guid DisplayState = new("6FE69556-704A-47A0-8F24-C28D936FDA47");
    [DllImport("user32.dll", SetLastError=true)] private static extern nint RegisterPowerSettingNotification(nint recipient, ref Guid setting, int flags);
    [DllImport("user32.dll")] private static extern bool UnregisterPowerSettingNotification(nint registration);
    /// <summary>
    /// Once-a-second poll, started only after navigation completes; each tick re-evaluates whether
    /// the view should run.
    /// </summary>
    private readonly System.Windows.Forms.Timer _activity = new() { Interval = 1000 };
    private bool _paused;
    /// <summary>
    /// _activityBusy stops a nested UpdateActivityAsync call while one is already switching state.
    /// </summary>
    private bool _displayOn = true, _activityBusy, _systemSleeping;
    /// <summary>
    /// TickCount64 at which the desktop was first seen unused, or 0 while active; drives the
    /// 2-second grace before pausing.
    /// </summary>
    private long _inactiveSince;
    private Point _activityPoint = Cursor.Position;
    /// <summary>
    /// Deadline, 3000 ms after the last cursor movement over empty desktop on this screen, during
    /// which the desktop still counts as in use.
    /// </summary>
    private long _mouseActiveUntil;
    private void InitializeActivity()
    {
        // The Resize handler only re-evaluates in preview mode, where minimizing the window pauses
        // the view.
        _activity.Tick += async (_, _) => await UpdateActivityAsync();
        Activated += async (_, _) => await UpdateActivityAsync();
        Resize += async (_, _) => { if (_preview) await UpdateActivityAsync(); };
        NetworkChange.NetworkAvailabilityChanged += NetworkChanged;
        Microsoft.Win32.SystemEvents.PowerModeChanged += PowerChanged;
    }
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // Copied to a local because the call takes the GUID by ref and the field is readonly.
        Guid state = DisplayState;
        // Without user32 (Mono on Linux) there is no display-state notification; the display stays on.
        try { _powerRegistration = RegisterPowerSettingNotification(Handle, ref state, 0); }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException) { }
    }
    protected override void OnHandleDestroyed(EventArgs e)
    {
        // Unregistered before the handle goes away and reset to zero, so a recreated handle
        // registers afresh in OnHandleCreated.
        if (_powerRegistration != nint.Zero) UnregisterPowerSettingNotification(_powerRegistration);
        _powerRegistration = nint.Zero;
        base.OnHandleDestroyed(e);
    }
    protected override void WndProc(ref Message message)
    {
        // The lParam block is read as a GUID followed by a 32-bit data length at offset 16, which
        // must be at least 4, and the 32-bit value at offset 20.
        if (message.Msg == 0x0218 && message.WParam.ToInt32() == 32787 && message.LParam != nint.Zero &&
            Marshal.PtrToStructure<Guid>(message.LParam) == DisplayState && Marshal.ReadInt32(message.LParam, 16) >= 4)
        {
            // Before _ready the new value is only stored; it takes effect at the first evaluation
            // after navigation completes.
            _displayOn = Marshal.ReadInt32(message.LParam, 20) != 0;
            if (_ready) _ = UpdateActivityAsync();
        }
        base.WndProc(ref message);
    }
    /// <summary>
    /// Posts a state change to the UI thread with BeginInvoke and then re-evaluates activity. The
    /// change is skipped once the window is disposed or has no handle, and the inner _disposed
    /// check covers disposal between posting and running.
    /// </summary>
    private void QueueActivity(Action change)
    {
        if (_disposed || !IsHandleCreated) return;
        try
        {
            BeginInvoke(() => { if (_disposed) return; change(); _ = UpdateActivityAsync(); });
        }
        catch (InvalidOperationException) { }
    }
    private void PowerChanged(object? sender, Microsoft.Win32.PowerModeChangedEventArgs e)
    {
        // Resume also clears _lastAttempt so RefreshAsync's 3-second throttle cannot block the
        // fetch that follows waking.
        if (e.Mode == Microsoft.Win32.PowerModes.Suspend) QueueActivity(() => _systemSleeping = true);
        else if (e.Mode == Microsoft.Win32.PowerModes.Resume) QueueActivity(() => { _systemSleeping = false; _lastAttempt = DateTime.MinValue; });
    }
    private void NetworkChanged(object? sender, NetworkAvailabilityEventArgs e)
    {
        QueueActivity(() =>
        {
            // Losing the network marks the data offline at once. Regaining it resets the
            // backed-off interval to 60 s and fetches immediately, unless paused, in which case
            // the next resume fetches.
            if (!e.IsAvailable)
            {
                _offline = true;
                Send(new { type = "offline" });
            }
            else if (!_paused)
            {
                _refresh.Interval = 60_000;
                _ = RefreshAsync();
            }
        });
    }
    /// <summary>
    /// In preview, in use means not minimized and in the foreground. As wallpaper, it means the
    /// desktop is in the foreground or the cursor moved over empty desktop within the last 3000 ms;
    /// a move at tick 10_000 keeps it in use until 13_000.
    /// </summary>
    private bool DesktopInUse()
    {
        if (_preview) return WindowState != FormWindowState.Minimized && DesktopShell.IsForeground(Handle);
        Point point = Cursor.Position;
        // Only movement extends the deadline, so a cursor resting on the desktop stops counting 3
        // s after it last moved.
        if (point != _activityPoint && _screen.Bounds.Contains(point) && DesktopShell.IsEmptyDesktop(point, Handle)) _mouseActiveUntil = Environment.TickCount64 + 3000;
        _activityPoint = point;
        return DesktopShell.IsDesktopForeground(Handle) || Environment.TickCount64 < _mouseActiveUntil;
    }
    /// <summary>
    /// Decides whether the view should run and switches it when the answer differs from _paused.
    /// Lock, display off or sleep pause at once. Plain inactivity pauses only after 2000 ms: if use
    /// stops at tick 50_000, the tick at 51_000 returns early and the one at 52_000 pauses.
    /// </summary>
    private async Task UpdateActivityAsync()
    {
        if (_disposed || !_ready || _activityBusy) return;
        // An account switch or a cleared token ends this window rather than pausing it.
        if (WallpaperCache.AccountKey(_config) != _accountKey || string.IsNullOrEmpty(_config.AuthToken)) { Close(); return; }
        bool idleState = _locked || !_displayOn || _systemSleeping;
        bool active = !idleState && DesktopInUse();
        if (active) _inactiveSince = 0;
        else if (_inactiveSince == 0) _inactiveSince = Environment.TickCount64;
        if (!active && !idleState && Environment.TickCount64 - _inactiveSince < 2000) return;
        // Nothing to do when the state already matches: paused and inactive, or running and
        // active.
        if (_paused == !active) return;
        _activityBusy = true;
        try
        {
            // _paused is cleared before any Send because Send drops messages while paused; the
            // page then receives the full state again.
            if (active)
            {
                _view.CoreWebView2.Resume();
                _paused = false;
                Send(new { type = "activity", active = true });
                if (_signedOut) Send(new { type = "signed-out" }); else PublishData();
                _view.Visible = true;
                // An impossible last point and cleared button state make the first pointer poll
                // always send, and keep a press from before the pause from completing a tap.
                _last = new Point(-999, -999);
                _down = false;
                _downOnDesktop = false;
                _refresh.Start();
                if (!_preview) _pointer.Start();
                // RefreshAsync throttles itself, so resuming often costs at most one fetch per 3
                // s.
                _ = RefreshAsync();
            }
            else
            {
                // Timers stop and the in-flight fetch is cancelled first, and the inactive notice
                // is sent while _paused is still false, since Send would drop it afterwards.
                _pointer.Stop();
                _refresh.Stop();
                _request?.Cancel();
                Send(new { type = "activity", active = false });
                _paused = true;
                _view.Visible = false;
                await Task.CompletedTask;
            }
        }
        catch (Exception ex) when (ex is COMException or InvalidOperationException)
        {
            // If resuming failed partway, the view is still shown and its timers restarted so it
            // keeps running.
            if (!_disposed && active)
            {
                _paused = false;
                _view.Visible = true;
                _refresh.Start();
                if (!_preview) _pointer.Start();
            }
        }
        finally { _activityBusy = false; }
    }
    /// <summary>
    /// Detaches from the static event sources, which would otherwise keep calling into this window
    /// after disposal.
    /// </summary>
    private void DisposeActivity()
    {
        NetworkChange.NetworkAvailabilityChanged -= NetworkChanged;
        Microsoft.Win32.SystemEvents.PowerModeChanged -= PowerChanged;
        _activity.Dispose();
    }
    /// <summary>
    /// Matches the form's BackColor so nothing flashes before the page paints.
    /// </summary>
    private readonly WebView2 _view = new() { Dock = DockStyle.Fill, DefaultBackgroundColor = Color.FromArgb(10, 18, 29) };
    /// <summary>
    /// Normally 60 s; doubled after each failed fetch up to 300 s.
    /// </summary>
    private readonly System.Windows.Forms.Timer _refresh = new() { Interval = 60_000 };
    /// <summary>
    /// 40 ms cursor poll, used only in wallpaper mode.
    /// </summary>
    private readonly System.Windows.Forms.Timer _pointer = new() { Interval = 40 };
    /// <summary>
    /// Cancelled on disposal; each fetch links its own token to it.
    /// </summary>
    private readonly CancellationTokenSource _stop = new();
    /// <summary>
    /// Homework ids in the current snapshot; clicks from the page open only these.
    /// </summary>
    private readonly HashSet<int> _homeworkIds = new();
    private const string PageUrl = "https://school-desktop.local/wallpaper.html";
    private readonly AppConfig _config;
    private readonly bool _preview;
    private readonly Screen _screen;
    /// <summary>
    /// Fixed at construction and compared with the current key to detect an account switch.
    /// </summary>
    private readonly string _accountKey;
    private DateTime _lastAttempt = DateTime.MinValue;
    private CancellationTokenSource? _request;
    private string? _latestJson;
    private bool _offline, _cached;
    private bool _signedOut;
    /// <summary>
    /// Result of the last cache save, passed to the page; true until a save fails.
    /// </summary>
    private bool _cacheSaved = true;
    private bool _disposed, _ready, _loading, _sendingPointer;
    private bool _down, _downOnDesktop, _locked;
    private Point _last = new(-999, -999), _pressed;
    /// <summary>
    /// _surface is the window returned by DesktopShell.Attach, zero in preview.
    /// </summary>
    private nint _surface, _powerRegistration;
    internal bool InitializationFailed { get; private set; }
    /// <summary>
    /// True when the account changed or, for the wallpaper, its surface window is gone or its
    /// monitor no longer exists with the same device name and bounds.
    /// </summary>
    internal bool NeedsRecreate => WallpaperCache.AccountKey(_config) != _accountKey
        || (!_preview && _surface != nint.Zero && (!DesktopShell.IsWindow(_surface) || !Screen.AllScreens.Any(s =>
            s.DeviceName == _screen.DeviceName && s.Bounds == _screen.Bounds)));
    protected override bool ShowWithoutActivation => !_preview;
    protected override CreateParams CreateParams
    {
        // Extra extended window styles apply only to the wallpaper window.
        get { var cp = base.CreateParams; if (!_preview) cp.ExStyle |= 0x08000000 | 0x00000080; return cp; }
    }

    internal TimetableWallpaperWindow(AppConfig config, bool preview = false)
    {
        _config = config; _preview = preview; _accountKey = WallpaperCache.AccountKey(config);
        // Falls back to the primary screen when no monitor has the configured device name.
        _screen = Screen.AllScreens.FirstOrDefault(s => s.DeviceName == config.WallpaperMonitor) ?? Screen.PrimaryScreen!;
        Text = "StudyTrail · Timetable";
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = Color.FromArgb(10, 18, 29);
        ShowInTaskbar = preview;
        if (preview) { ClientSize = new Size(1120, 720); MinimumSize = new Size(700, 450); StartPosition = FormStartPosition.CenterScreen; }
        else { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.Manual; Bounds = _screen.Bounds; }
        Controls.Add(_view);
        // Initialization waits for Shown so Attach and WebView2 get a window that already has a
        // handle.
        Shown += async (_, _) => await InitializeAsync();
        _refresh.Tick += async (_, _) => await RefreshAsync();
        _pointer.Tick += async (_, _) => await PointerAsync();
        Microsoft.Win32.SystemEvents.SessionSwitch += SessionChanged;
        InitializeActivity();
    }
    private async Task InitializeAsync()
    {
        try
        {
            if (!_preview) _surface = DesktopShell.Attach(this, _screen);
            // The WebView2 user data lives in a per-user folder under LocalApplicationData.
            var environment = await CoreWebView2Environment.CreateAsync(null, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "WallpaperWebView"));
            // The window may be closed during each await, so it checks before touching the view.
            if (IsDisposed) return;
            await _view.EnsureCoreWebView2Async(environment);
            if (IsDisposed) return;
            var core = _view.CoreWebView2;
            core.Settings.AreDefaultContextMenusEnabled = false;
            core.Settings.AreDevToolsEnabled = false;
            core.Settings.AreBrowserAcceleratorKeysEnabled = false;
            core.Settings.IsStatusBarEnabled = false;
            core.Settings.IsZoomControlEnabled = false;
            // Serves the page's files from Resources/Wallpaper in the application folder under the
            // virtual host.
            core.SetVirtualHostNameToFolderMapping("school-desktop.local", Path.Combine(AppContext.BaseDirectory, "Resources", "Wallpaper"), CoreWebView2HostResourceAccessKind.DenyCors);
            // Any navigation other than the wallpaper page is cancelled, new windows are swallowed
            // and permission requests denied.
            core.NavigationStarting += (_, e) => { if (e.Uri != PageUrl) e.Cancel = true; };
            core.NewWindowRequested += (_, e) => e.Handled = true;
            core.PermissionRequested += (_, e) => e.State = CoreWebView2PermissionState.Deny;
            core.WebMessageReceived += (_, e) =>
            {
                // Only page messages are handled. "refresh" requests a throttled fetch; "homework"
                // opens the main window only for an id in the current snapshot and only while data
                // is live, not cached, offline or paused. Malformed JSON or a missing property is
                // ignored.
                if (e.Source != PageUrl) return;
                try
                {
                    using var document = JsonDocument.Parse(e.WebMessageAsJson);
                    if (document.RootElement.GetProperty("type").GetString() == "refresh") { _ = RefreshAsync(); return; }
                    if (!_offline && !_cached && !_paused && document.RootElement.GetProperty("type").GetString() == "homework" &&
                        document.RootElement.GetProperty("id").TryGetInt32(out int homeworkId) && _homeworkIds.Contains(homeworkId))
                        TrayApplication.Instance?.OpenMainWindow($"/{_config.DesktopLanguage}/homework?homework={homeworkId}");
                }
                catch (JsonException) { }
                catch (KeyNotFoundException) { }
            };
            // After a successful load, the cached snapshot is shown first so the page has data
            // before the network answers. Then a fetch runs, and timers start only if nothing
            // paused the view during that await.
            core.NavigationCompleted += async (_, e) =>
            {
                if (!e.IsSuccess || IsDisposed) return;
                _ready = true;
                Send(new { type = "settings", language = _config.DesktopLanguage });
                _latestJson = WallpaperCache.Load(_accountKey);
                // _cached tells the page the data is stale and blocks homework links until a live
                // fetch succeeds.
                _cached = _latestJson is not null; if (_latestJson is not null) PublishData();
                _activity.Start();
                await RefreshAsync();
                if (IsDisposed) return;
                if (!_paused)
                {
                    _refresh.Start();
                    if (!_preview) _pointer.Start();
                }
                await UpdateActivityAsync();
            };
            core.Navigate(PageUrl);
        }
        catch (Exception exception)
        {
            // Logs the error, flags InitializationFailed for the owner, closes the window and
            // shows a tray balloon tip.
            if (IsDisposed) return;
            Console.Error.WriteLine($"Wallpaper initialization failed: {exception}");
            InitializationFailed = true;
            Close();
            TrayApplication.Instance?.ShowBalloonTip("Timetable wallpaper", exception.Message);
        }
    }
    /// <summary>
    /// Messages are dropped before navigation completes, while paused, or after disposal.
    /// </summary>
    private void Send(object value)
    {
        if (_ready && !_paused && !IsDisposed && _view.CoreWebView2 != null)
            _view.CoreWebView2.PostWebMessageAsJson(JsonSerializer.Serialize(value));
    }
    /// <summary>
    /// Rebuilds _homeworkIds from every days[].cells[].assigned[] and due[] entry's id, then sends
    /// the snapshot with its status flags.
    /// </summary>
    private void PublishData()
    {
        if (_latestJson is null) return;
        using var document = JsonDocument.Parse(_latestJson);
        _homeworkIds.Clear();
        foreach (JsonElement day in document.RootElement.GetProperty("days").EnumerateArray())
            foreach (JsonElement cell in day.GetProperty("cells").EnumerateArray())
                foreach (string key in new[] { "assigned", "due" })
                    foreach (JsonElement item in cell.GetProperty(key).EnumerateArray())
                        _homeworkIds.Add(item.GetProperty("id").GetInt32());
        // Clone keeps the payload valid after the using statement disposes the document.
        Send(new { type = "data", payload = document.RootElement.Clone(), cached = _cached, offline = _offline, cacheSaved = _cacheSaved });
    }
    /// <summary>
    /// Fetches a fresh snapshot unless busy, not ready, locked, paused, on another account or
    /// within 3 s of the last attempt; a call 2 s after an attempt returns without fetching.
    /// </summary>
    private async Task RefreshAsync()
    {
        if (_loading || !_ready || IsDisposed || _locked || _paused || _accountKey != WallpaperCache.AccountKey(_config) || (DateTime.UtcNow - _lastAttempt).TotalSeconds < 3) return;
        _lastAttempt = DateTime.UtcNow;
        _loading = true;
        // Linked to _stop so disposal cancels it; _request lets UpdateActivityAsync cancel it on
        // pause.
        using var request = CancellationTokenSource.CreateLinkedTokenSource(_stop.Token);
        _request = request;
        Send(new { type = "refreshing" });
        try
        {
            string json = await DesktopApi.GetWallpaperAsync(_config, request.Token);
            // Results arriving after disposal or an account switch are discarded.
            if (IsDisposed || _accountKey != WallpaperCache.AccountKey(_config)) return;
            // An invalid snapshot takes the generic failure path, which means offline with
            // backoff.
            if (!WallpaperCache.Valid(json)) throw new JsonException("Invalid timetable snapshot");
            _latestJson = json; _offline = false;
            _cached = false;
            _signedOut = false;
            // A successful fetch resets the backoff to 60 s.
            _cacheSaved = WallpaperCache.Save(_accountKey, json); _refresh.Interval = 60_000;
            PublishData();
        }
        catch (UnauthorizedAccessException)
        {
            // An authorization failure counts as sign-out: this account's cache is deleted and
            // homework links cleared.
            WallpaperCache.Delete(_accountKey); _latestJson = null; _homeworkIds.Clear(); _signedOut = true;
            Send(new { type = "signed-out" });
        }
        catch (OperationCanceledException) when (request.IsCancellationRequested) { }
        catch (Exception)
        {
            // Keeps the last data on screen and backs off by doubling: 60 s, 120 s, 240 s, then
            // capped at 300 s.
            if (!IsDisposed) { _offline = true; _refresh.Interval = Math.Min(300_000, _refresh.Interval * 2); Send(new { type = "offline" }); }
        }
        finally { _request = null; _loading = false; }
    }
    /// <summary>
    /// Forwards cursor position and taps to the page when either changes. A tap needs the press and
    /// release both on empty desktop and less than 6 px apart on each axis: a press at (100,100)
    /// released at (105,103) taps, while a release at (106,100) does not.
    /// </summary>
    private async Task PointerAsync()
    {
        // Ticks are dropped while the previous script call is still outstanding.
        if (IsDisposed || _locked || _paused || _sendingPointer || !_ready) return;
        if (string.IsNullOrEmpty(_config.AuthToken)) { Close(); return; }
        if (!DesktopShell.IsWindow(_surface)) { Close(); return; }
        Point point = Cursor.Position;
        bool down = (DesktopShell.GetAsyncKeyState(1) & 0x8000) != 0;
        if (point == _last && down == _down) return;
        bool onDesktop = _screen.Bounds.Contains(point) && DesktopShell.IsEmptyDesktop(point, Handle);
        if (down && !_down) { _pressed = point; _downOnDesktop = onDesktop; }
        bool tap = !down && _down && _downOnDesktop && onDesktop &&
            Math.Abs(point.X - _pressed.X) < 6 && Math.Abs(point.Y - _pressed.Y) < 6;
        _last = point; _down = down; Point client = PointToClient(point);
        // Coordinates are fractions of the client size, -1 off the desktop; client X 960 in width
        // 1920 gives 0.5. Math.Max avoids dividing by zero.
        string payload = JsonSerializer.Serialize(new { x = onDesktop ? client.X / (double)Math.Max(1, ClientSize.Width) : -1, y = onDesktop ? client.Y / (double)Math.Max(1, ClientSize.Height) : -1, tap });
        _sendingPointer = true;
        // Script failures are ignored; the next changed poll sends again.
        try { await _view.ExecuteScriptAsync($"window.desktopPointer({payload})"); }
        catch { }
        finally { _sendingPointer = false; }
    }
    private void SessionChanged(object? sender, Microsoft.Win32.SessionSwitchEventArgs e)
    {
        // Only lock and unlock change state; other session switches are ignored.
        if (IsDisposed || !IsHandleCreated || e.Reason is not (
            Microsoft.Win32.SessionSwitchReason.SessionLock or Microsoft.Win32.SessionSwitchReason.SessionUnlock)) return;
        QueueActivity(() => _locked = e.Reason == Microsoft.Win32.SessionSwitchReason.SessionLock);
    }
    protected override void Dispose(bool disposing)
    {
        // Runs once. _disposed is set first so queued callbacks and handlers bail out, and the
        // fetch is cancelled before its token source is disposed.
        if (disposing && !_disposed)
        {
            _disposed = true;
            Microsoft.Win32.SystemEvents.SessionSwitch -= SessionChanged;
            DisposeActivity();
            _stop.Cancel(); _refresh.Dispose(); _pointer.Dispose(); _stop.Dispose(); _view.Dispose();
        }
        base.Dispose(disposing);
    }
}
