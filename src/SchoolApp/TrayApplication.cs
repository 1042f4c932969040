/*
 * Runs the app from a notification-area icon whose menu, tooltip and icon reflect the server
 * connection, any native call in progress and the chosen language, and which opens the login or
 * main window on request. Events from the WebSocket client and the call service may arrive on
 * other threads, so their handlers re-post themselves to the UI thread through the context menu's
 * or main window's handle. Two WinForms timers tick on the UI thread: one re-checks the timetable
 * wallpaper every 5 seconds, and one checks every minute whether the access token needs renewing.
 * Menu handlers change the shared AppConfig and save it at once. Dispose runs once and sets a flag
 * that makes later callbacks return early.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using SchoolApp.CrashReporting;

namespace SchoolApp
{
    /// <summary>
    /// Each constructed instance replaces Instance, so static callers reach the most recent tray
    /// object.
    /// </summary>
    public class TrayApplication : IDisposable
    {
        private readonly NotifyIcon _notifyIcon;
        private readonly ContextMenuStrip _contextMenu;
        private readonly WebSocketClient _wsClient;
        private readonly NotificationHandler _notificationHandler;
        private readonly CallHandler _callHandler;
        private MainWindow? _mainWindow;
        private bool _disposed;
        private readonly AppConfig _config;
        /// <summary>
        /// Every tick calls RefreshDesktop, which returns early while a healthy wallpaper window
        /// exists, so a 5000 ms poll costs little.
        /// </summary>
        private readonly System.Windows.Forms.Timer _desktopTimer = new() { Interval = 5000 };
        private TimetableWallpaperWindow? _wallpaper;
        private TimetableWallpaperWindow? _wallpaperPreview;
        /// <summary>
        /// Every 60000 ms the tick asks DesktopSession.NeedsRefresh whether the token is due and
        /// renews it only then.
        /// </summary>
        private readonly System.Windows.Forms.Timer _sessionTimer = new() { Interval = 60000 };
        /// <summary>
        /// Set while an async renewal is awaited so that a tick arriving before it finishes does
        /// not start a second renewal.
        /// </summary>
        private bool _renewingSession;
        /// <summary>
        /// Latched once a wallpaper window reports InitializationFailed, so the 5-second timer does
        /// not rebuild a failing window forever; the wallpaper toggle and RestartDesktop clear it.
        /// </summary>
        private bool _wallpaperFailed;
        /// <summary>
        /// Kept so the status text can be re-applied after the menu is rebuilt, because the rebuilt
        /// status item starts with the Connecting text.
        /// </summary>
        private ConnectionState _connectionState = ConnectionState.Connecting;
        private NativeCallService? _nativeCall;
        private Icon? _callIcon;
        /// <summary>
        /// Empty means the app icon is showing; UpdateNativeCallUi compares its computed mode
        /// against this and rebuilds the icon only when the two differ.
        /// </summary>
        private string _callIconState = "";
        /// <summary>
        /// Message IDs already notified; paired with _notificationOrder, which records arrival
        /// order so the oldest ID can be evicted once more than 512 are held.
        /// </summary>
        private readonly HashSet<string> _notifiedMessages = new();
        private readonly Queue<string> _notificationOrder = new();

        /// <summary>
        /// Frees the native icon handle that Bitmap.GetHicon creates in MakeCallIcon, after its
        /// image has been cloned into a managed Icon.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIcon(nint icon);

        public static TrayApplication? Instance { get; private set; }

        /// <summary>
        /// Builds the timetable submenu with a wallpaper toggle, a preview command and one entry
        /// per connected display; labels pick Uzbek for any language other than "en", the same rule
        /// T uses.
        /// </summary>
        private ToolStripMenuItem CreateDesktopMenu()
        {
            var uz = _config.DesktopLanguage != "en";
            var menu = new ToolStripMenuItem(uz ? "Ish stoli jadvali" : "Desktop timetable");
            var enabled = new ToolStripMenuItem(uz ? "Fon sifatida ko‘rsatish" : "Show as wallpaper")
            {
                CheckOnClick = true,
                Checked = _config.TimetableWallpaperEnabled
            };
            // Re-enabling clears the failure latch so that RefreshDesktop tries to build the
            // window again at once instead of staying off.
            enabled.CheckedChanged += (_, _) =>
            {
                _config.TimetableWallpaperEnabled = enabled.Checked;
                _config.Save();
                _wallpaperFailed = false;
                RefreshDesktop();
            };
            menu.DropDownItems.Add(enabled);
            // The preview window is reused while it is open and created again after it has been
            // closed and disposed.
            menu.DropDownItems.Add(uz ? "Jadvalni oynada ko‘rish" : "Preview timetable", null, (_, _) =>
            {
                if (_wallpaperPreview == null || _wallpaperPreview.IsDisposed)
                    _wallpaperPreview = new TimetableWallpaperWindow(_config, preview: true);
                _wallpaperPreview.Show();
                _wallpaperPreview.Activate();
            });
            var monitors = new ToolStripMenuItem(uz ? "Monitor" : "Display");
            foreach (var screen in Screen.AllScreens)
            {
                // Label shows the device name and bounds, for example a display 1920 wide and 1080
                // high gives "… · 1920 × 1080".
                var item = new ToolStripMenuItem($"{screen.DeviceName} · {screen.Bounds.Width} × {screen.Bounds.Height}")
                {
                    Checked = _config.WallpaperMonitor == screen.DeviceName ||
                        (string.IsNullOrEmpty(_config.WallpaperMonitor) && screen.Primary)
                };
                item.Click += (_, _) =>
                {
                    // Unticks every display first so the submenu behaves like a radio group with
                    // exactly the clicked entry ticked.
                    foreach (ToolStripMenuItem monitorItem in monitors.DropDownItems)
                        monitorItem.Checked = false;
                    item.Checked = true;
                    _config.WallpaperMonitor = screen.DeviceName;
                    _config.Save();
                    // RestartDesktop closes the current wallpaper so the next one is created on
                    // the newly saved display.
                    RestartDesktop();
                };
                monitors.DropDownItems.Add(item);
            }
            menu.DropDownItems.Add(monitors);
            return menu;
        }

        /// <summary>
        /// Returns the English text only when the language is exactly "en"; any other value,
        /// including an empty one, yields the Uzbek text.
        /// </summary>
        private string T(string en, string uz) => _config.DesktopLanguage == "en" ? en : uz;

        private ToolStripMenuItem CreateLanguageMenu()
        {
            var menu = new ToolStripMenuItem(T("App language", "Ilova tili"));
            // Each entry calls SetAppLanguage, which ignores the language already in use, so
            // clicking the ticked entry does nothing.
            foreach (var (code, label) in new[] { ("uz", "O‘zbekcha"), ("en", "English") })
            {
                var item = new ToolStripMenuItem(label) { Checked = _config.DesktopLanguage == code };
                item.Click += (_, _) => SetAppLanguage(code, updateWebsite: true);
                menu.DropDownItems.Add(item);
            }
            return menu;
        }

        /// <summary>
        /// Saves the language, rebuilds the wallpaper, closes the preview still showing old text,
        /// optionally tells the main window, and then swaps the menu items for ones in the new
        /// language.
        /// </summary>
        internal void SetAppLanguage(string code, bool updateWebsite = true)
        {
            // Rejects codes other than "en" and "uz" and the current code, so repeated or invalid
            // requests save nothing and rebuild nothing.
            if (code is not ("en" or "uz") || code == _config.DesktopLanguage) return;
            _config.DesktopLanguage = code;
            _config.Save();
            RestartDesktop();
            _wallpaperPreview?.Close();
            if (updateWebsite) _mainWindow?.SetAppLanguage(code);
            // The rebuild is posted rather than run inline because this method is often called
            // from a click on an item of the very menu being cleared and disposed.
            _contextMenu.BeginInvoke(() =>
            {
                if (_disposed) return;

                // The old items are captured before Clear so they can be disposed only after the
                // new items are in place.
                var oldItems = _contextMenu.Items.Cast<ToolStripItem>().ToArray();
                _contextMenu.Items.Clear();

                // A fresh menu is built in the new language and its items are moved across,
                // because the strip assigned to the tray icon must stay the same object. Each item
                // is taken out of the replacement before it is added here (Mono's WinForms loses an
                // item that is added while another strip owns it), so disposing the empty
                // replacement afterwards leaves the moved items alone.
                using var replacement = CreateContextMenu();
                foreach (var item in replacement.Items.Cast<ToolStripItem>().ToArray())
                {
                    replacement.Items.Remove(item);
                    _contextMenu.Items.Add(item);
                }
                foreach (var item in oldItems) item.Dispose();

                // The fresh status item reads Connecting, so the last known state is applied again
                // to restore the correct text and tooltip.
                HandleConnectionStateChanged(_connectionState);
            });
        }

        private void InitializeDesktop()
        {
            _desktopTimer.Tick += (_, _) => RefreshDesktop();
            _desktopTimer.Start();
            // Posting the first refresh lets it run once the message loop is pumping, not partway
            // through the constructor.
            _contextMenu.BeginInvoke(() => RefreshDesktop());
        }

        private void RestartDesktop()
        {
            _wallpaper?.Close();
            _wallpaper = null;
            _wallpaperFailed = false;
            RefreshDesktop();
        }

        private void RefreshDesktop()
        {
            if (_disposed) return;
            // The wallpaper exists only while enabled and signed in; after logout clears the
            // token, the next tick closes it.
            if (!_config.TimetableWallpaperEnabled || string.IsNullOrWhiteSpace(_config.AuthToken))
            {
                _wallpaper?.Close();
                _wallpaper = null;
                return;
            }

            if (_wallpaperFailed) return;
            // A window that failed to initialize is not replaced; the latch stops every later tick
            // until the user changes a wallpaper setting.
            if (_wallpaper?.InitializationFailed == true)
            {
                _wallpaperFailed = true;
                return;
            }
            // A live window is kept unless it asks to be recreated; a null or disposed one falls
            // through and a new window is created.
            if (_wallpaper is { IsDisposed: false })
            {
                if (!_wallpaper.NeedsRecreate) return;
                _wallpaper.Close();
            }

            _wallpaper = new TimetableWallpaperWindow(_config);
            _wallpaper.Show();
        }

        private void CloseDesktop()
        {
            _wallpaper?.Close();
            _wallpaper = null;
            _wallpaperPreview?.Close();
            _wallpaperPreview = null;
        }

        private void DisposeDesktop()
        {
            _desktopTimer.Dispose();
            CloseDesktop();
        }

        /// <summary>
        /// Stores the new access token and, when one is given, the refresh token; a null or empty
        /// refresh token keeps the stored one.
        /// </summary>
        public void UpdateAuthToken(string accessToken, string refreshToken = null)
        {
            _config.AuthToken = accessToken;
            // Runs after the token is written to _config, so the user ID is derived from the new
            // token rather than the old one.
            _config.UserId = DesktopSession.CurrentUserId(_config);
            if (!string.IsNullOrEmpty(refreshToken)) _config.RefreshToken = refreshToken;
            _config.Save();
            _wsClient.UpdateAuthToken(accessToken);
            _mainWindow?.SyncAuthTokens(accessToken, refreshToken);
        }

        /// <summary>
        /// Signs out locally: leaves any call without waiting, forgets notified message IDs,
        /// removes stored credentials, closes the wallpaper and clears its cache, blanks the tokens
        /// and drops the connection.
        /// </summary>
        public void HandleLogout()
        {
            if (_nativeCall != null) _ = _nativeCall.LeaveAsync(true);
            _notifiedMessages.Clear();
            _notificationOrder.Clear();
            CredentialManager.DeleteCredentials();
            CloseDesktop();
            // The cache key is built from _config before the tokens and user ID are blanked below;
            // moving this after them would target a different key.
            WallpaperCache.Delete(WallpaperCache.AccountKey(_config));
            _config.AuthToken = "";
            _config.RefreshToken = "";
            _config.UserId = "";
            _config.Save();
            _wsClient.Disconnect();
        }

        public TrayApplication(AppConfig config = null)
        {
            // Set first so code reached from the rest of construction can already find this
            // instance.
            Instance = this;
            _config = config ?? AppConfig.Load();
            _config.UserId = DesktopSession.CurrentUserId(_config);

            // Built before InitializeCalls runs, so the call items start hidden because
            // _nativeCall is still null here.
            _contextMenu = CreateContextMenu();
            // Reading Handle creates the native window on this thread, so InvokeRequired and
            // BeginInvoke on the menu work for background callbacks even before the menu is ever
            // shown.
            _ = _contextMenu.Handle;

            _notifyIcon = new NotifyIcon
            {
                Icon = LoadAppIcon(),
                Text = "StudyTrail",
                Visible = true,
                ContextMenuStrip = _contextMenu
            };
            // Double-click goes to the call window while a call is active, otherwise to the main
            // window.
            _notifyIcon.DoubleClick += (s, e) =>
            {
                if (_nativeCall is { Active: true }) _nativeCall.Open();
                else OpenMainWindow();
            };
            // A single left click acts only during an active call; otherwise the click does
            // nothing here.
            _notifyIcon.MouseClick += (_, e) =>
            {
                if (e.Button == MouseButtons.Left && _nativeCall is { Active: true })
                    _nativeCall.Open();
            };
            _notifyIcon.BalloonTipClicked += (s, e) => OpenMainWindow();

            _notificationHandler = new NotificationHandler(_config);
            _callHandler = new CallHandler(_config, _notificationHandler);
            InitializeCalls();

            _wsClient = new WebSocketClient(_config);
            _wsClient.OnMessageReceived += HandleWebSocketMessage;
            _wsClient.OnConnectionStateChanged += HandleConnectionStateChanged;

            // The handler is async void; the flag is reset in finally so a failed renewal does not
            // block every later tick.
            _sessionTimer.Tick += async (_, _) =>
            {
                if (_renewingSession || string.IsNullOrEmpty(_config.AuthToken) || !DesktopSession.NeedsRefresh(_config.AuthToken))
                    return;
                _renewingSession = true;
                try
                {
                    // Tokens are pushed to the main window only after a successful renewal and
                    // only if the tray has not been disposed during the await.
                    if (await DesktopApi.RefreshAsync(_config, _config.AuthToken, false, default) && !_disposed)
                        _mainWindow?.SyncAuthTokens(_config.AuthToken, _config.RefreshToken);
                }
                finally
                {
                    _renewingSession = false;
                }
            };
            _sessionTimer.Start();

            // Without a token nothing connects at start-up; the socket gets a token later through
            // sign-in.
            if (!string.IsNullOrWhiteSpace(_config.AuthToken))
                _wsClient.ConnectAsync();

            // Ringtone setup runs off the UI thread, and any failure is only logged so start-up
            // carries on.
            Task.Run(async () =>
            {
                try
                {
                    LogToFile("Starting ringtone initialization...");
                    await MainWindow.InitializeRingtoneAsync(_config);
                    LogToFile("Ringtone initialization completed");
                }
                catch (Exception ex)
                {
                    LogToFile($"Ringtone initialization failed: {ex.Message}\n{ex.StackTrace}");
                }
            });

            // The automatic update check waits 10 seconds after start-up, and its balloon is
            // posted to the UI thread because the check runs on a pool thread.
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(10000);

                    LogToFile("Checking for updates...");
                    var update = await UpdateChecker.CheckForUpdateAsync(_config);
                    if (update != null)
                    {
                        LogToFile($"Update available: {update.Version}");
                        InvokeOnUIThread(() =>
                        {
                            ShowBalloonTip(
                                T("Update Available", "Yangilanish mavjud"),
                                $"{T($"Version {update.Version} is available. Right-click tray icon to update.", $"{update.Version} versiyasi mavjud. Yangilash uchun ilova belgisini o‘ng tugma bilan bosing.")}");
                        });
                    }
                    else
                    {
                        LogToFile("No updates available");
                    }
                }
                catch (Exception ex)
                {
                    LogToFile($"Update check failed: {ex.Message}");
                }
            });

            InitializeDesktop();
        }

        /// <summary>
        /// Builds the whole tray menu; it runs once in the constructor and again on each language
        /// change, so every label goes through T and the items later found by name carry fixed Name
        /// keys.
        /// </summary>
        private ContextMenuStrip CreateContextMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(T("Open StudyTrail", "StudyTrail ilovasini ochish"), null, (s, e) => OpenMainWindow());
            menu.Items.Add(CreateDesktopMenu());
            menu.Items.Add(CreateLanguageMenu());
            menu.Items.Add(new ToolStripMenuItem(
                T("Open call", "Qo‘ng‘iroqni ochish"), null, (_, _) => _nativeCall?.Open())
            { Name = "openCall", Visible = _nativeCall?.Active == true });
            menu.Items.Add(new ToolStripMenuItem(
                T("Mute / unmute", "Mikrofonni yoqish / o‘chirish"), null, (_, _) => _nativeCall?.Command("mute"))
            { Name = "muteCall", Visible = _nativeCall?.Active == true });
            menu.Items.Add(new ToolStripMenuItem(
                T("Deafen / undeafen", "Ovozni yoqish / o‘chirish"), null, (_, _) => _nativeCall?.Command("deafen"))
            { Name = "deafenCall", Visible = _nativeCall?.Active == true });
            menu.Items.Add(new ToolStripMenuItem(
                T("Leave call", "Qo‘ng‘iroqdan chiqish"), null, async (_, _) =>
                {
                    if (_nativeCall != null) await _nativeCall.LeaveAsync(true);
                })
            { Name = "leaveCall", Visible = _nativeCall?.Active == true });
            menu.Items.Add(new ToolStripSeparator());
            // The item is worded as "turn off", so its check mark is the inverse of the saved
            // setting, and toggling writes back the inverse.
            var chatNotifyItem = new ToolStripMenuItem(
                T("Turn off chat notifications", "Xabar bildirishnomalarini o‘chirish"))
            {
                CheckOnClick = true,
                Checked = !_config.ChatNotificationsEnabled,
            };
            chatNotifyItem.CheckedChanged += (_, _) =>
            {
                _config.ChatNotificationsEnabled = !chatNotifyItem.Checked;
                _config.Save();
            };
            var soundItem = new ToolStripMenuItem(
                T("Turn off notification sound", "Bildirishnoma ovozini o‘chirish"))
            {
                CheckOnClick = true,
                Checked = !_config.NotificationSoundEnabled,
            };
            soundItem.CheckedChanged += (_, _) =>
            {
                _config.NotificationSoundEnabled = !soundItem.Checked;
                _config.Save();
            };
            menu.Items.Add(chatNotifyItem);
            menu.Items.Add(soundItem);

            // Disabled so it only displays text; HandleConnectionStateChanged finds it by the
            // "statusItem" name and rewrites that text.
            var statusItem = new ToolStripMenuItem(T("Status: Connecting...", "Holat: Ulanmoqda..."));
            statusItem.Name = "statusItem";
            statusItem.Enabled = false;
            menu.Items.Add(statusItem);

            menu.Items.Add(new ToolStripSeparator());

            menu.Items.Add(T("Check for Updates", "Yangilanishlarni tekshirish"), null, async (s, e) => await CheckForUpdatesManualAsync());

            menu.Items.Add(T("Settings", "Sozlamalar"), null, (s, e) => OpenMainWindow("/settings"));

            menu.Items.Add(T("Exit", "Ilovadan chiqish"), null, (s, e) => Exit());

            return menu;
        }

        /// <summary>
        /// Checks for an update on request, shows the result, and on Yes or OK downloads and
        /// installs it; download progress is only logged, and any exception is logged and shown in
        /// a message box instead of escaping the async menu handler.
        /// </summary>
        private async Task CheckForUpdatesManualAsync()
        {
            try
            {
                ShowBalloonTip(
                    T("Checking for Updates", "Yangilanishlar tekshirilmoqda"),
                    T("Please wait...", "Iltimos, kuting..."));

                var update = await UpdateChecker.CheckForUpdateAsync(_config);

                if (update == null)
                {
                    MessageBox.Show(
                        T($"You're running the latest version ({AppVersion.Current}).", $"Sizda eng yangi versiya o‘rnatilgan ({AppVersion.Current})."),
                        T("No Updates Available", "Yangi versiya mavjud emas"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                var result = UpdateChecker.ShowUpdateDialog(update, _config.DesktopLanguage);

                if (result == DialogResult.Yes || result == DialogResult.OK)
                {
                    ShowBalloonTip(
                        T("Downloading Update", "Yangilanish yuklanmoqda"),
                        T("The update is being downloaded...", "Yangi versiya yuklab olinmoqda..."));

                    var progress = new Progress<int>(percent =>
                    {
                        LogToFile($"Download progress: {percent}%");
                    });

                    var success = await UpdateChecker.DownloadAndInstallAsync(update, progress);

                    if (!success)
                    {
                        MessageBox.Show(
                            T("Failed to download or install the update. Please try again later.", "Yangilanishni yuklash yoki o‘rnatishda xatolik. Keyinroq qayta urinib ko‘ring."),
                            T("Update Failed", "Yangilashda xatolik"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFile($"Manual update check failed: {ex.Message}");
                MessageBox.Show(
                    T($"Failed to check for updates: {ex.Message}", $"Yangilanishlarni tekshirib bo‘lmadi: {ex.Message}"),
                    T("Update Check Failed", "Tekshirishda xatolik"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the icon file beside the program and falls back to the system application icon
        /// when the file is missing or cannot be read; each call returns a new Icon, which
        /// UpdateNativeCallUi disposes once replaced.
        /// </summary>
        private Icon LoadAppIcon()
        {
            try
            {
                var iconPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "app.ico");
                if (File.Exists(iconPath)) return new Icon(iconPath);
            }
            catch { }

            return SystemIcons.Application;
        }

        /// <summary>
        /// Dispatches a server message to the notification or call handler on the UI thread, after
        /// dropping the user's own chat messages and chat messages already notified.
        /// </summary>
        private void HandleWebSocketMessage(WebSocketMessage message)
        {
            if (_disposed) return;

            if (_contextMenu.InvokeRequired)
            {
                InvokeOnUIThread(() => HandleWebSocketMessage(message));
                return;
            }

            LogToFile($"[TrayApp] Handling message type: {message.Type}");

            if (message.Type == MessageType.Message)
            {
                // Chat messages sent by the signed-in user produce no notification.
                if (message.SenderId == DesktopSession.CurrentUserId(_config))
                    return;

                // HashSet.Add returns false for an ID already seen, which ends handling; when the
                // 513th ID arrives the oldest is dequeued and removed, bringing the count back to
                // 512.
                if (!string.IsNullOrEmpty(message.Id))
                {
                    if (!_notifiedMessages.Add(message.Id)) return;
                    _notificationOrder.Enqueue(message.Id);
                    if (_notificationOrder.Count > 512)
                        _notifiedMessages.Remove(_notificationOrder.Dequeue());
                }
            }

            // Runs after deduplication, so a message skipped while notifications are off is still
            // recorded as seen.
            if (message.Type == MessageType.Message && !_config.ChatNotificationsEnabled)
            {
                LogToFile("[TrayApp] Chat notifications disabled; skipping message notification");
                return;
            }

            switch (message.Type)
            {
                case MessageType.Notification:
                    Console.WriteLine($"[TrayApp] Showing notification: {message.Title}");
                    _notificationHandler.ShowNotification(message);
                    break;
                case MessageType.IncomingCall:
                    Console.WriteLine($"[TrayApp] Incoming call from: {message.CallerName}");
                    _callHandler.HandleIncomingCall(message);
                    break;
                case MessageType.CallEnded:
                    // The native call service is told about the remote end before the call
                    // handler, and a null service is skipped.
                    _nativeCall?.HandleRemoteEnd(message);
                    Console.WriteLine($"[TrayApp] Call terminated: {message.RoomId}");
                    _callHandler.HandleCallEnded(message);
                    break;
                case MessageType.Message:
                    Console.WriteLine($"[TrayApp] New message from: {message.SenderName}");
                    _notificationHandler.ShowChatMessage(message);
                    break;
                case MessageType.NewsUpdate:
                    Console.WriteLine($"[TrayApp] News update: {message.Title}");
                    _notificationHandler.ShowNewsNotification(message);
                    break;
                default:
                    Console.WriteLine($"[TrayApp] Unhandled message type: {message.Type}");
                    break;
            }
        }

        /// <summary>
        /// Records the new connection state and rewrites the status item and tooltip, hopping to
        /// the UI thread first when needed.
        /// </summary>
        private void HandleConnectionStateChanged(ConnectionState state)
        {
            if (_disposed) return;

            if (_contextMenu.InvokeRequired)
            {
                InvokeOnUIThread(() => HandleConnectionStateChanged(state));
                return;
            }

            _connectionState = state;

            // Searches only top-level items; a missing item leaves the text alone but the tooltip
            // is still updated.
            var statusItem = _contextMenu.Items.Find("statusItem", false).FirstOrDefault() as ToolStripMenuItem;
            if (statusItem != null)
            {
                statusItem.Text = state switch
                {
                    ConnectionState.Connected => T("Status: Connected ✓", "Holat: Ulangan ✓"),
                    ConnectionState.Connecting => T("Status: Connecting...", "Holat: Ulanmoqda..."),
                    ConnectionState.Disconnected => T("Status: Disconnected ✗", "Holat: Ulanmagan ✗"),
                    ConnectionState.Reconnecting => T("Status: Reconnecting...", "Holat: Qayta ulanmoqda..."),
                    _ => T("Status: Unknown", "Holat: Noma’lum")
                };
            }

            UpdateTrayIcon(state);
        }

        private void UpdateTrayIcon(ConnectionState state)
        {
            // While a call is active, UpdateNativeCallUi owns the tooltip, so connection changes
            // do not overwrite it.
            if (_nativeCall?.Active == true) return;

            _notifyIcon.Text = state switch
            {
                ConnectionState.Connected => T("StudyTrail - Connected", "StudyTrail - Ulangan"),
                ConnectionState.Connecting => T("StudyTrail - Connecting...", "StudyTrail - Ulanmoqda..."),
                ConnectionState.Disconnected => T("StudyTrail - Offline", "StudyTrail - Oflayn"),
                ConnectionState.Reconnecting => T("StudyTrail - Reconnecting...", "StudyTrail - Qayta ulanmoqda..."),
                _ => "StudyTrail"
            };
        }

        public MainWindow GetMainWindow()
        {
            return _mainWindow;
        }

        /// <summary>
        /// Appends a timestamped line to trayapp.log under the local application data folder,
        /// creating the folder when needed; any failure is swallowed so logging never breaks the
        /// caller, including calls from background tasks.
        /// </summary>
        private void LogToFile(string message)
        {
            try
            {
                var logPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "SchoolApp",
                    "trayapp.log"
                );
                var logDir = Path.GetDirectoryName(logPath);
                if (!string.IsNullOrEmpty(logDir) && !Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }
                var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var logMessage = $"[{timestamp}] {message}{Environment.NewLine}";
                File.AppendAllText(logPath, logMessage);
            }
            catch
            {}
        }

        /// <summary>
        /// Queues an action on the UI thread through the main window when it has a live handle,
        /// otherwise through the context menu, creating its handle if needed; errors are logged and
        /// rethrown.
        /// </summary>
        public void InvokeOnUIThread(Action action)
        {
            try
            {
                var threadId = Thread.CurrentThread.ManagedThreadId;

                if (_mainWindow != null && !_mainWindow.IsDisposed && _mainWindow.IsHandleCreated)
                {
                    LogToFile($"InvokeOnUIThread using MainWindow. ThreadId: {threadId}");
                    _mainWindow.BeginInvoke(action);
                    LogToFile("BeginInvoke on MainWindow called successfully");
                }
                else
                {
                    var handleCreated = _contextMenu.IsHandleCreated;
                    LogToFile($"InvokeOnUIThread using ContextMenu. ThreadId: {threadId}, HandleCreated: {handleCreated}");
                    if (handleCreated)
                    {
                        _contextMenu.BeginInvoke(action);
                        LogToFile("BeginInvoke on ContextMenu called successfully");
                    }
                    else
                    {
                        LogToFile("ERROR: No valid handle available for invoking!");
                        _ = _contextMenu.Handle;
                        _contextMenu.BeginInvoke(action);
                        LogToFile("BeginInvoke after forcing handle creation");
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFile($"ERROR in InvokeOnUIThread: {ex.Message}\n{ex.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// Shows the login first when there is no token, then creates or reuses the main window,
        /// navigates it when a path is given, and brings it to the front, restoring it if
        /// minimized.
        /// </summary>
        public void OpenMainWindow(string path = null)
        {
            try
            {
                if (string.IsNullOrEmpty(_config.AuthToken))
                {
                    var token = LoginWindow.ShowLogin(_config);
                    if (string.IsNullOrEmpty(token)) return;
                    // After a sign-in the socket is given the token now held in _config, and any
                    // existing main window is dropped so the next one is built for the new
                    // session.
                    _wsClient.UpdateAuthToken(_config.AuthToken);
                    _mainWindow?.Dispose();
                    _mainWindow = null;
                }
                LogToFile($"OpenMainWindow called with path: {path}");
                LogToFile($"Current _mainWindow is null: {_mainWindow == null}, IsDisposed: {_mainWindow?.IsDisposed ?? true}");

                if (_mainWindow == null || _mainWindow.IsDisposed)
                {
                    LogToFile("Creating new MainWindow");
                    _mainWindow = new MainWindow(_config);
                    // Each time the window is activated, the call handler is asked to show its
                    // call there, matching the call made at the end of this method.
                    _mainWindow.Activated += (_, _) => _callHandler.ShowCallInMainWindow();
                    LogToFile("MainWindow created successfully");
                }

                if (path != null)
                {
                    LogToFile($"Navigating to path: {path}");
                    _mainWindow.NavigateTo(path);
                    LogToFile("NavigateTo completed");
                }

                LogToFile("Calling Show()");
                _mainWindow.Show();
                LogToFile("Show() completed");

                LogToFile("Calling BringToFront()");
                _mainWindow.BringToFront();
                LogToFile("BringToFront() completed");

                LogToFile("Calling Activate()");
                _mainWindow.Activate();
                LogToFile("Activate() completed");

                // Show and Activate do not undo minimizing, so a minimized window is set back to
                // Normal explicitly.
                if (_mainWindow.WindowState == FormWindowState.Minimized)
                {
                    LogToFile("Window was minimized, restoring");
                    _mainWindow.WindowState = FormWindowState.Normal;
                }

                LogToFile("Stopping ringtone if playing");
                _callHandler.ShowCallInMainWindow();
                LogToFile("OpenMainWindow completed successfully");
            }
            catch (Exception ex)
            {
                LogToFile($"ERROR in OpenMainWindow: {ex.Message}\n{ex.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// A null room ID is ignored.
        /// </summary>
        public void DeclineCall(string roomId)
        {
            if (roomId != null)
                _callHandler.DeclineCall(roomId);
        }

        internal void ShowBalloonTip(string title, string text)
        {
            // The timeout is 3000 ms.
            _notifyIcon.ShowBalloonTip(3000, title, text, ToolTipIcon.Info);
        }

        /// <summary>
        /// Waits for any call to be left before disconnecting, hiding the icon, closing the main
        /// window and ending the message loop.
        /// </summary>
        private async void Exit()
        {
            if (_nativeCall != null) await _nativeCall.LeaveAsync(true);
            _wsClient.Disconnect();
            _notifyIcon.Visible = false;
            _mainWindow?.Close();
            Application.Exit();
        }

        /// <summary>
        /// Runs once; _disposed is set first so that callbacks already queued with BeginInvoke
        /// return early instead of touching disposed controls.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;

            _sessionTimer.Dispose();
            _wsClient.Dispose();
            DisposeDesktop();
            _callHandler.Dispose();
            _nativeCall?.Dispose();
            _callIcon?.Dispose();
            _mainWindow?.Dispose();
            _notifyIcon.Dispose();
            _contextMenu.Dispose();
        }

        private void InitializeCalls()
        {
            _nativeCall = new NativeCallService(_config);
            _nativeCall.StateChanged += UpdateNativeCallUi;
        }

        /// <summary>
        /// Draws a 32 by 32 call icon: a dark disc with a coloured ring that is red when muted,
        /// amber when connecting and green otherwise, drawn 4 pixels thick when speaking and 2
        /// otherwise, plus a white glyph and, when muted, a diagonal stroke in the ring colour.
        /// </summary>
        private Icon MakeCallIcon(string mode)
        {
            using var bitmap = new Bitmap(32, 32);
            using var graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.Clear(Color.Transparent);

            using var background = new SolidBrush(Color.FromArgb(24, 34, 44));
            graphics.FillEllipse(background, 3, 3, 26, 26);
            var statusColor = mode == "muted" ? Color.FromArgb(242, 111, 116) :
                mode == "connecting" ? Color.FromArgb(244, 196, 99) :
                Color.FromArgb(68, 214, 150);
            using var ring = new Pen(statusColor, mode == "speaking" ? 4 : 2);
            graphics.DrawEllipse(ring, 3, 3, 26, 26);

            using var glyph = new Pen(Color.White, 2.4f);
            graphics.DrawArc(glyph, 9, 8, 14, 15, 180, 180);
            graphics.DrawLine(glyph, 9, 16, 9, 23);
            graphics.DrawLine(glyph, 23, 16, 23, 23);
            if (mode == "muted") graphics.DrawLine(ring, 7, 25, 25, 7);

            // GetHicon makes a native handle; the icon is cloned into a managed copy so the handle
            // can be destroyed in finally without breaking the returned icon.
            var handle = bitmap.GetHicon();
            try { return (Icon)Icon.FromHandle(handle).Clone(); }
            finally { DestroyIcon(handle); }
        }

        /// <summary>
        /// Reflects the call service's state in the tray icon, the call menu items and the tooltip,
        /// re-posting itself to the UI thread when needed.
        /// </summary>
        private void UpdateNativeCallUi(JsonElement? state)
        {
            if (_disposed) return;
            if (_contextMenu.InvokeRequired)
            {
                _contextMenu.BeginInvoke(() => UpdateNativeCallUi(state));
                return;
            }

            var active = _nativeCall?.Active == true;
            Icon oldIcon = null;
            var mode = "";
            if (active)
            {
                // A missing property counts as false, so a null state during an active call yields
                // "call"; priority is connecting, then muted, then speaking, so connection
                // "connecting" with transmitting false gives "connecting".
                var connecting = state?.TryGetProperty("connection", out var value) == true && value.GetString() != "connected";
                var muted = state?.TryGetProperty("transmitting", out var transmitting) == true && !transmitting.GetBoolean();
                var speaking = state?.TryGetProperty("speaking", out var speakingValue) == true && speakingValue.GetBoolean();
                mode = connecting ? "connecting" : muted ? "muted" : speaking ? "speaking" : "call";
            }

            // The icon is rebuilt only when the mode changes, and the old one is disposed only
            // after the new one is assigned, so the tray never holds a disposed icon.
            if (mode != _callIconState)
            {
                _callIconState = mode;
                oldIcon = _callIcon;
                // An inactive call sets the mode to empty and restores the app icon.
                _callIcon = active ? MakeCallIcon(mode) : LoadAppIcon();
                _notifyIcon.Icon = _callIcon;
                oldIcon?.Dispose();
            }

            foreach (var name in new[] { "openCall", "muteCall", "deafenCall", "leaveCall" })
            {
                var item = _contextMenu.Items[name];
                if (item != null) item.Visible = active;
            }
            _notifyIcon.Text = active
                ? $"StudyTrail · {T("Call", "Qo‘ng‘iroq")} · {(mode == "muted" ? T("Microphone off", "Mikrofon o‘chiq") : mode == "connecting" ? T("Connecting", "Ulanmoqda") : T("Connected", "Ulangan"))}"
                : "StudyTrail";
            // Every state change while no call is active notifies the main window, not only the
            // first one after a call ends.
            if (!active) _mainWindow?.NotifyNativeCallEnded();
        }

        /// <summary>
        /// Starts answering a call through the native call service; a failure is shown as a balloon
        /// instead of propagating.
        /// </summary>
        internal async Task AnswerNativeCallAsync(string room, bool background)
        {
            try { if (_nativeCall != null) await _nativeCall.StartAsync("answer", room, false, background); }
            catch (Exception ex) { ShowBalloonTip(T("Could not answer call", "Qo‘ng‘iroqqa javob berib bo‘lmadi"), ex.Message); }
        }

        /// <summary>
        /// Routes a call request by its "action" property: "open" and "leave" return null, "start"
        /// reads "threadId", while "answer" and "join" read "roomId", and missing "video" or
        /// "background" flags count as false; an unknown action throws, and a missing action or ID
        /// makes GetProperty throw.
        /// </summary>
        internal async Task<object?> HandleCallBridgeAsync(JsonElement request)
        {
            if (_nativeCall == null) return null;
            var action = request.GetProperty("action").GetString() ?? "";
            switch (action)
            {
                case "open":
                    _nativeCall.Open();
                    return null;
                case "leave":
                    await _nativeCall.LeaveAsync(true);
                    return null;
                case "start":
                case "answer":
                case "join":
                    return await _nativeCall.StartAsync(
                        action,
                        request.GetProperty(action == "start" ? "threadId" : "roomId").GetString() ?? "",
                        request.TryGetProperty("video", out var video) && video.GetBoolean(),
                        request.TryGetProperty("background", out var background) && background.GetBoolean());
                default:
                    throw new ArgumentException("Unknown desktop call action.");
            }
        }
    }
}
