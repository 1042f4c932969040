/*
 * Runs a call window that sends user commands to a NativeCallEngine as JSON and redraws itself
 * from the engine's messages. A "state" message drives Render, which relabels and enables the
 * action buttons, keeps one tile per participant and switches the stage between a people-only view
 * and a video grid. Video tracks get surfaces through the engine's add and remove events, and
 * frames reach them only while the window is visible and not minimized. A user close only hides
 * the window; only Finish really closes and disposes it, and ConnectAsync waits until the form has
 * first been shown.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using System.Diagnostics.CodeAnalysis;
namespace SchoolApp;
internal sealed class NativeCallWindow : Form
{
    /// <summary>
    /// Supplies the language for T and the call preferences; ShowSettings replaces its Call value
    /// when the dialog returns OK.
    /// </summary>
    private readonly AppConfig _config;
    private readonly TableLayoutPanel _media = new() { Dock = DockStyle.Fill, BackColor = Color.FromArgb(10, 17, 28) };
    private readonly Label _status = new() { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true },
        _title = new() { Font = new Font("Segoe UI Semibold", 20F), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true, UseMnemonic = false },
        _error = new() { Dock = DockStyle.Fill, AutoEllipsis = true, ForeColor = Color.FromArgb(255, 190, 160), TextAlign = ContentAlignment.MiddleLeft };
    private readonly FlowLayoutPanel _people = new() { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(20), BackColor = Color.FromArgb(16, 27, 43) };
    private readonly CallActionButton _mute, _deafen, _camera, _share;
    private readonly TableLayoutPanel _stage = new() { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
    /// <summary>
    /// _closing is set only by Finish so FormClosing lets the close through; _background marks a
    /// hidden first show; _hasVideo comes from the engine's videoCount.
    /// </summary>
    private bool _closing, _background, _choosingShare, _hasVideo;
    /// <summary>
    /// Completed on Shown and canceled by Finish; continuations run asynchronously, so an awaiting
    /// ConnectAsync does not resume inside the Shown handler.
    /// </summary>
    private readonly TaskCompletionSource _ready = new(TaskCreationOptions.RunContinuationsAsynchronously);
    private readonly Dictionary<string, CallParticipantTile> _personTiles = [];
    /// <summary>
    /// Keyed by track id and read by the frame handler as well as by the layout code.
    /// </summary>
    private readonly ConcurrentDictionary<string, NativeVideoSurface> _videos = [];
    /// <summary>
    /// Ids of screen-share tracks, which ArrangeVideos places first.
    /// </summary>
    private readonly HashSet<string> _screenTracks = [];
    private readonly NativeCallEngine _engine;
    /// <summary>
    /// Last device list from a "devices" message, cloned so it stays valid after the message is
    /// gone; it stays default until one arrives.
    /// </summary>
    private JsonElement _devices;
    private volatile bool _renderVideo;
    internal event Action<JsonElement>? EngineMessage;
    internal event Action? LeaveRequested;
    internal event Action<CallPreferences>? PreferencesChanged;
    /// <summary>
    /// While the window opens in the background, its first show does not take focus.
    /// </summary>
    protected override bool ShowWithoutActivation => _background;
    /// <summary>
    /// English is chosen only when DesktopLanguage is exactly "en"; any other value gives the Uzbek
    /// text.
    /// </summary>
    private string T(string en, string uz)
        => _config.DesktopLanguage == "en" ? en : uz;

    [SuppressMessage("Reliability", "CA2000", Justification = "Call window and UI resources are owned by the form and disposed with it.")]
    internal NativeCallWindow(AppConfig config, string name, bool inBackground)
    {
        _config = config;
        _background = inBackground;
        HandleCreated += (_, _) => CallWindowChrome.Apply(this);
        // Integer scaling from 96 DPI; at 144 DPI, Scale(1060) = 1060 * 144 / 96 = 1590.
        int Scale(int value) => value * DeviceDpi / 96;
        Text = $"{T("Call", "Qo‘ng‘iroq")} · {name}"; AutoScaleDimensions = new SizeF(96, 96); AutoScaleMode = AutoScaleMode.Dpi;
        var workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;
        // Clamped to the working area of the screen under the cursor, so a high-DPI size never
        // exceeds a small screen.
        Size = new Size(Math.Min(Scale(1060), workingArea.Width), Math.Min(Scale(740), workingArea.Height));
        MinimumSize = new Size(Math.Min(Scale(820), workingArea.Width), Math.Min(Scale(560), workingArea.Height));
        StartPosition = FormStartPosition.CenterScreen; BackColor = Color.FromArgb(16, 22, 34); ForeColor = Color.FromArgb(225, 236, 248);
        Font = new Font("Segoe UI", 11F); _people.BackColor = BackColor;
        _engine = new(true);
        _engine.Message += data =>
        {
            // GetProperty throws if "type" is missing; unknown types are not handled here but
            // still reach EngineMessage below.
            switch (data.GetProperty("type").GetString())
            {
                case "devices": _devices = data.GetProperty("devices").Clone(); break;
                case "state": Render(data); break;
                case "error": ShowError(data.GetProperty("message").GetString() ?? ""); break;
            }
            // Every engine message is forwarded, including those already handled above.
            EngineMessage?.Invoke(data);
        };
        _engine.VideoAdded += AddVideo; _engine.VideoRemoved += RemoveVideo;
        // Frames are dropped while rendering is off or when no surface exists for the track id.
        _engine.VideoFrame += (id, bytes, width, height, rotation) => { if (_renderVideo && _videos.TryGetValue(id, out var surface)) surface.Present(bytes, width, height, rotation); };
        // Recomputed on both visibility and resize, since minimizing raises Resize, not
        // VisibleChanged.
        VisibleChanged += (_, _) => _engine.RenderVideo = _renderVideo = Visible && WindowState != FormWindowState.Minimized;
        Resize += (_, _) => _engine.RenderVideo = _renderVideo = Visible && WindowState != FormWindowState.Minimized;
        // A missing or bad icon file is ignored and the form keeps its default icon.
        try { Icon = new Icon(Path.Combine(AppContext.BaseDirectory, "Resources", "app.ico")); } catch { }

        var root = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4, Padding = new Padding(24, 12, 24, 20) };
        root.RowStyles.Add(new RowStyle(SizeType.Absolute, Scale(84))); root.RowStyles.Add(new RowStyle(SizeType.Percent, 100)); root.RowStyles.Add(new RowStyle(SizeType.Absolute, Scale(34))); root.RowStyles.Add(new RowStyle(SizeType.Absolute, Scale(84)));
        var titleRow = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
        titleRow.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        titleRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        titleRow.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Scale(54)));
        var caption = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2, ColumnCount = 1 };
        caption.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
        caption.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
        _title.Text = name; caption.Controls.Add(_title);
        _status.Text = T("Connecting…", "Ulanmoqda…"); _status.Font = new Font("Segoe UI", 10F); _status.ForeColor = Color.FromArgb(143, 164, 185);
        caption.Controls.Add(_status);
        titleRow.Controls.Add(caption);
        var settingsButton = Make("", "settings");
        settingsButton.Glyph = "\uE713"; settingsButton.Dock = DockStyle.None; settingsButton.Size = new Size(Scale(46), Scale(46));
        settingsButton.Anchor = AnchorStyles.Right; settingsButton.AccessibleName = T("Call settings", "Qo‘ng‘iroq sozlamalari");
        settingsButton.Click += (_, _) => ShowSettings(); titleRow.Controls.Add(settingsButton);
        root.Controls.Add(titleRow);
        // The stage starts with a 1-pixel media column and people filling the width; UpdateStage
        // swaps the two when video appears.
        _stage.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F)); _stage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        _media.Margin = Padding.Empty; _people.Margin = Padding.Empty;
        _stage.Controls.Add(_media, 0, 0); _stage.Controls.Add(_people, 1, 0); root.Controls.Add(_stage);
        root.Controls.Add(_error);
        var controls = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 6, RowCount = 1 }; controls.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
        // Six equal columns, one per action button.
        for (var index = 0; index < 6; index++) controls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16.666667F));
        _mute = Make(T("Mute", "Mikrofon"), "mute"); _deafen = Make(T("Deafen", "Ovozni o‘chirish"), "deafen"); _camera = Make(T("Camera", "Kamera"), "camera"); _share = Make(T("Share screen", "Ekranni ulashish"), "share");
        var background = Make(T("Background", "Orqa fonda"), "background"); var leave = Make(T("Leave", "Chiqish"), "leave"); leave.Destructive = true;
        foreach (var button in new[] { _mute, _deafen, _camera, _share, background, leave }) controls.Controls.Add(button);
        // These four stay disabled until Render sees a connected state.
        foreach (var disabled in new[] { _mute, _deafen, _camera, _share }) disabled.Enabled = false;
        _mute.Click += (_, _) => Command("mute"); _deafen.Click += (_, _) => Command("deafen"); _camera.Click += (_, _) => Command("camera");
        // While the share picker is open, _choosingShare keeps Render from re-enabling the button
        // and widens the stage in advance. The flag is cleared in finally, even if sending fails,
        // unless the form is already disposed, and the button is enabled again only while the call
        // is connected, as Render enables the mute button.
        _share.Click += async (_, _) => { _choosingShare = true; _share.Enabled = false; _error.Text = ""; try { await SendAsync(new { type = "share" }); } catch (Exception ex) { ShowError(ex.Message); } finally { if (!IsDisposed) { _choosingShare = false; _share.Enabled = _mute.Enabled; UpdateStage(); } } };
        background.Click += (_, _) => Hide(); leave.Click += (_, _) => LeaveRequested?.Invoke();
        // Push-to-talk: the shortcut is kept from the focused button, its release matches the key
        // alone (modifiers may be let go first), and leaving the window releases it too.
        KeyPreview = true;
        KeyDown += (_, e) => { if (_config.Call.PushToTalk && e.KeyData == (Keys)_config.Call.PushToTalkKey) { e.SuppressKeyPress = true; _ = SendAsync(new { type = "ptt", pressed = true }); } };
        KeyUp += (_, e) => { if (_config.Call.PushToTalk && e.KeyCode == ((Keys)_config.Call.PushToTalkKey & Keys.KeyCode)) { e.Handled = true; _ = SendAsync(new { type = "ptt", pressed = false }); } };
        // Losing focus sends releasePtt, so a held push-to-talk key cannot stay pressed after its
        // KeyUp goes elsewhere.
        Deactivate += (_, _) => Command("releasePtt");
        root.Controls.Add(controls); Controls.Add(root);
        _people.SizeChanged += (_, _) => CenterPeople();
        // Only a user close is turned into Hide; other close reasons, and any close after Finish,
        // go through.
        FormClosing += (_, e) => { if (!_closing && e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        // A background window is hidden right after its first show, then given back opacity and a
        // taskbar entry so a later Open shows it normally; the device list is requested each time.
        Shown += (_, _) => { _ready.TrySetResult(); if (_background) { Hide(); Opacity = 1; ShowInTaskbar = true; _background = false; } _ = _engine.DevicesAsync(); };
        // Invisible and out of the taskbar so the first show is not seen before Shown hides it.
        if (inBackground) { ShowInTaskbar = false; Opacity = 0; }
    }
    /// <summary>
    /// The glyph is chosen by id; any id not listed, such as "settings", gets the default glyph.
    /// </summary>
    private CallActionButton Make(string text, string id) => new()
    {
        Text = text, Name = id, AccessibleName = text, Dock = DockStyle.Fill,
        Glyph = id switch { "mute" => "\uE720", "deafen" => "\uE7F6", "camera" => "\uE714", "share" => "\uE7F4", "background" => "\uE921", "leave" => "\uE778", _ => "\uE713" }
    };
    /// <summary>
    /// A repeated id is ignored; only a local camera track is mirrored, never a screen share.
    /// </summary>
    private void AddVideo(string id, string caption, bool local, bool screen)
    {
        if (IsDisposed || _videos.ContainsKey(id)) return;
        var video = new NativeVideoSurface { Caption = caption, Mirror = local && !screen, Dock = DockStyle.Fill, Font = Font };
        _videos[id] = video; if (screen) _screenTracks.Add(id); ArrangeVideos();
    }
    private void RemoveVideo(string id)
    {
        // The surface is taken out of the grid before it is disposed.
        if (_videos.TryRemove(id, out var video)) { _media.Controls.Remove(video); video.Dispose(); }
        _screenTracks.Remove(id);
        // Skipped after disposal, when _media is already gone.
        if (!IsDisposed) ArrangeVideos();
    }
    private void ArrangeVideos()
    {
        _media.SuspendLayout(); _media.Controls.Clear(); _media.RowStyles.Clear(); _media.ColumnStyles.Clear();
        // OrderByDescending on a bool puts screen-share tracks (true) ahead of camera tracks.
        var videos = _videos.OrderByDescending(v => _screenTracks.Contains(v.Key)).ToArray();
        // Two columns from two videos up; for 3 videos rows = (3 + 1) / 2 = 2, and with 0 videos
        // the grid is an empty 1 by 1.
        var columns = videos.Length > 1 ? 2 : 1; var rows = Math.Max(1, (videos.Length + columns - 1) / columns);
        _media.ColumnCount = columns; _media.RowCount = rows;
        for (var column = 0; column < columns; column++) _media.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / columns));
        for (var row = 0; row < rows; row++) _media.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / rows));
        // Row-major placement: with 2 columns, index 2 lands in column 0, row 1.
        for (var index = 0; index < videos.Length; index++) _media.Controls.Add(videos[index].Value, index % columns, index / columns);
        _media.ResumeLayout();
    }
    /// <summary>
    /// Waits up to 20 seconds for Shown, throwing TimeoutException after that, or a cancellation if
    /// Finish runs first.
    /// </summary>
    internal async Task ConnectAsync(object data) { await _ready.Task.WaitAsync(TimeSpan.FromSeconds(20)); await SendAsync(data); }
    internal void SetCallName(string name)
    {
        Text = T("Call", "Qo‘ng‘iroq") + " · " + name;
        _title.Text = name;
    }
    /// <summary>
    /// Serializes with NativeCallService.Json and passes the window handle; after disposal nothing
    /// is sent and a completed task is returned.
    /// </summary>
    internal Task SendAsync(object data) => IsDisposed ? Task.CompletedTask : _engine.ExecuteAsync(JsonSerializer.SerializeToElement(data, NativeCallService.Json), Handle);
    /// <summary>
    /// Async void, so send errors are caught and shown instead of escaping.
    /// </summary>
    internal async void Command(string action) { try { await SendAsync(new { type = action }); } catch (Exception ex) { ShowError(ex.Message); } }
    /// <summary>
    /// Undoes background hiding and restores a minimized window before activating it.
    /// </summary>
    internal void Open() { ShowInTaskbar = true; Opacity = 1; Show(); if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal; Activate(); }
    /// <summary>
    /// _closing is set before Close so FormClosing does not turn it into a hide, and _ready is
    /// canceled so a waiting ConnectAsync ends.
    /// </summary>
    internal void Finish() { _closing = true; _ready.TrySetCanceled(); Close(); Dispose(); }
    internal void ShowError(string message) { if (IsDisposed) return; _error.Text = T("Call: ", "Qo‘ng‘iroq: ") + message; }
    /// <summary>
    /// Each state field is read with GetProperty, so a message missing any of them throws.
    /// </summary>
    private void Render(JsonElement data)
    {
        if (IsDisposed) return;
        var connected = (data.GetProperty("connection").GetString() ?? "") == "connected";
        _status.Text = connected ? T("●  Connected · stays on in the background", "●  Ulangan · orqa fonda davom etadi") : T("Reconnecting…", "Qayta ulanmoqda…");
        _status.ForeColor = connected ? Color.FromArgb(110, 206, 173) : Color.FromArgb(230, 183, 113);
        _mute.Text = data.GetProperty("muted").GetBoolean() ? T("Unmute", "Mikrofonni yoqish") : T("Mute", "Ovozsiz");
        _deafen.Text = data.GetProperty("deafened").GetBoolean() ? T("Undeafen", "Ovozni yoqish") : T("Deafen", "Ovozni o‘chirish");
        _camera.Text = data.GetProperty("camera").GetBoolean() ? T("Camera off", "Kamerani o‘chirish") : T("Camera", "Kamera");
        _share.Text = data.GetProperty("sharing").GetBoolean() ? T("Stop sharing", "Ulashishni tugatish") : T("Share screen", "Ekranni ulashish");
        _mute.Selected = data.GetProperty("muted").GetBoolean(); _deafen.Selected = data.GetProperty("deafened").GetBoolean();
        _camera.Selected = data.GetProperty("camera").GetBoolean(); _share.Selected = data.GetProperty("sharing").GetBoolean();
        foreach (var button in new[] { _mute, _deafen, _camera, _share })
        {
            // The share button stays disabled while its picker is open, even when connected.
            button.Enabled = connected && (button != _share || !_choosingShare);
            button.AccessibleName = button.Text; button.Invalidate();
        }
        // Stage width follows the engine's videoCount, not the number of surfaces in _videos.
        _hasVideo = data.GetProperty("videoCount").GetInt32() > 0;
        UpdateStage();
        var ids = new HashSet<string>();
        foreach (var person in data.GetProperty("participants").EnumerateArray())
        {
            var id = person.GetProperty("id").GetString() ?? "";
            ids.Add(id);
            // One tile per participant id, created on first sight and updated in place afterwards.
            if (!_personTiles.TryGetValue(id, out var tile)) { tile = new CallParticipantTile { Margin = new Padding(8), BackColor = BackColor }; _personTiles[id] = tile; _people.Controls.Add(tile); }
            tile.PersonName = person.GetProperty("name").GetString() ?? "";
            // Muted takes precedence over speaking, so a muted speaker shows "Muted".
            tile.Detail = (person.GetProperty("local").GetBoolean() ? T("You · ", "Siz · ") : "") +
                (person.GetProperty("muted").GetBoolean() ? T("Muted", "Mikrofon o‘chiq") : person.GetProperty("speaking").GetBoolean() ? T("Speaking", "Gapirmoqda") : T("Connected", "Ulangan"));
            tile.Speaking = person.GetProperty("speaking").GetBoolean();
            tile.AccessibleName = tile.PersonName + " · " + tile.Detail;
            tile.Invalidate();
        }
        // Ids are copied to an array first so the dictionary can be changed inside the loop.
        foreach (var stale in _personTiles.Keys.Where(id => !ids.Contains(id)).ToArray()) { _personTiles[stale].Dispose(); _personTiles.Remove(stale); }
        CenterPeople();
    }
    private void CenterPeople()
    {
        var liveVideos = _hasVideo || _choosingShare;
        // Tiles are 174 wide with video and 270 without, DPI-scaled, capped at the panel width
        // minus 32 but never below 100.
        var tileWidth = Math.Min((liveVideos ? 174 : 270) * DeviceDpi / 96, Math.Max(100, _people.ClientSize.Width - 32));
        var tileHeight = (liveVideos ? 156 : 252) * DeviceDpi / 96;
        foreach (var tile in _personTiles.Values)
        {
            var size = new Size(tileWidth, tileHeight);
            if (tile.Size != size) tile.Size = size;
        }
        var width = tileWidth + 16;
        var height = tileHeight + 16;
        // At 96 DPI with no video, a 600-wide panel and 3 tiles: cell width 286, (600 - 24) / 286
        // = 2 columns, 2 rows, left padding max(12, (600 - 572) / 2) = 14.
        var columns = Math.Max(1, Math.Min(_personTiles.Count, Math.Max(1, (_people.ClientSize.Width - 24) / width)));
        var rows = (_personTiles.Count + columns - 1) / columns;
        var padding = new Padding(Math.Max(12, (_people.ClientSize.Width - columns * width) / 2), Math.Max(12, (_people.ClientSize.Height - rows * height) / 2), 12, 12);
        // Assigned only when changed, avoiding a layout pass on every call.
        if (_people.Padding != padding) _people.Padding = padding;
    }
    private void UpdateStage()
    {
        // The video layout is used while video exists or while the share picker is open.
        var spread = _hasVideo || _choosingShare;
        var mediaWidth = _stage.ColumnStyles[0];
        var peopleWidth = _stage.ColumnStyles[1];
        // Styles change only on a mode switch; in video mode people get a 214-wide DPI-scaled
        // column.
        if (spread && mediaWidth.SizeType != SizeType.Percent)
        {
            mediaWidth.SizeType = SizeType.Percent; mediaWidth.Width = 100;
            peopleWidth.SizeType = SizeType.Absolute; peopleWidth.Width = 214 * DeviceDpi / 96;
        }
        else if (!spread && mediaWidth.SizeType != SizeType.Absolute)
        {
            mediaWidth.SizeType = SizeType.Absolute; mediaWidth.Width = 1;
            peopleWidth.SizeType = SizeType.Percent; peopleWidth.Width = 100;
        }
        CenterPeople();
    }
    /// <summary>
    /// The method is async void, so errors are caught here and shown in the window, as in Command.
    /// </summary>
    private async void ShowSettings()
    {
        try
        {
            await _engine.DevicesAsync();
            if (IsDisposed) return;
            // Built with _devices as last cached from a "devices" message.
            using var settings = new CallSettingsWindow(_config, _devices);
            // Volume changes are sent live while the dialog is open.
            settings.VolumesChanged += (input, output) => _ = SendAsync(new { type = "volumes", input, output });
            if (settings.ShowDialog(this) == DialogResult.OK)
            {
                // Preferences are stored and announced only when the dialog returns OK.
                _config.Call = settings.Preferences;
                PreferencesChanged?.Invoke(_config.Call);
            }
            // Saved volumes are sent again after any close, so live changes from a canceled dialog
            // revert.
            if (!IsDisposed)
                await SendAsync(new { type = "volumes", input = _config.Call.InputVolume, output = _config.Call.OutputVolume });
        }
        catch (Exception ex) { ShowError(ex.Message); }
    }
    /// <summary>
    /// Disposes the engine, each remaining video surface and the media grid before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _engine.Dispose();
            foreach (var video in _videos.Values) video.Dispose();
            _videos.Clear();
            _media.Dispose();
        }
        base.Dispose(disposing);
    }
}
