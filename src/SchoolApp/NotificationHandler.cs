/*
 * Shows Windows toasts for general notices, chat messages, news and incoming calls, each with its
 * own sound and with arguments that tell a click what to open. One static activation handler,
 * registered by the first instance, parses those arguments. It either opens the main window at a
 * permitted page or answers or declines a call through the tray application. Custom MP3 sounds
 * play on a pool thread, and the toasts themselves are silent. A timestamped log file records each
 * step, and logging errors are swallowed.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using NAudio.Wave;
using System;
using System.IO;

namespace SchoolApp
{
    public class NotificationHandler
    {
        private static readonly string LogPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "SchoolApp", "notifications.log");

        private readonly AppConfig _config;
        /// <summary>
        /// Static so that only the first NotificationHandler subscribes to the process-wide
        /// activation event; later instances reuse that subscription, and clicks are never handled
        /// twice.
        /// </summary>
        private static bool _toastActivatorRegistered = false;

        public NotificationHandler(AppConfig config = null)
        {
            _config = config;
            // Register toast activation handler only once (static event)
            if (!_toastActivatorRegistered)
            {
                _toastActivatorRegistered = true;
                ToastNotificationManagerCompat.OnActivated += OnToastActivated;
            }
        }

        /// <summary>
        /// Runs when a toast or one of its buttons is clicked. It turns the argument string into a
        /// navigation path, or null to only show the window. The call actions act directly and
        /// return without opening the window.
        /// </summary>
        private void OnToastActivated(ToastNotificationActivatedEventArgsCompat e)
        {
            try
            {
                Log($"Toast activated: {e.Argument}");
                var args = ToastArguments.Parse(e.Argument);

                // Only open known app pages. Notification click opens a page; it
                // never performs a task or collection action on the server.
                string navPath = null;
                // With no action argument, navPath stays null and the window opens without
                // navigating.
                if (args.TryGetValue("action", out string action))
                {
                    switch (action)
                    {
                        case "openChat":
                            // A missing chatId leaves navPath null, so the window still opens,
                            // just without a thread.
                            if (args.TryGetValue("chatId", out string chatId))
                            {
                                Log($"Opening chat: {chatId}");
                                navPath = $"/messages?thread={chatId}";
                            }
                            break;
                        case "openNews":
                            if (args.TryGetValue("newsId", out string newsId))
                            {
                                Log($"Opening news: {newsId}");
                                navPath = $"/news/{newsId}";
                            }
                            break;
                        case "open":
                            // A generic path is used only if it passes the same allowlist applied
                            // when the toast was built; otherwise the window opens without
                            // navigating.
                            if (args.TryGetValue("path", out string path) && SafeNotificationPath(path)) navPath = path;
                            break;
                        // Answer and decline act on the call and do not open the window.
                        case "answerCall" when args.TryGetValue("roomId", out string answerRoom):
                            // Answering is started on the UI thread and its task is discarded, so
                            // failures inside it are not seen here.
                            TrayApplication.Instance?.InvokeOnUIThread(() => _ = TrayApplication.Instance.AnswerNativeCallAsync(answerRoom, false));
                            return;
                        case "declineCall" when args.TryGetValue("roomId", out string declineRoom):
                            TrayApplication.Instance?.DeclineCall(declineRoom);
                            return;
                        default:
                            // Unknown action: show the main window without navigating
                            break;
                    }
                }

                OpenMainWindowSafe(navPath);
            }
            catch (Exception ex)
            {
                Log($"Error handling toast activation: {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Marshals OpenMainWindow onto the UI thread through the tray application. The inner try
        /// is needed because that delegate runs later, outside this method's own try.
        /// </summary>
        private void OpenMainWindowSafe(string path)
        {
            try
            {
                Log($"OpenMainWindowSafe called with path: {path}");

                // Use TrayApplication's safe method directly - it handles threading
                var trayApp = TrayApplication.Instance;
                // No tray instance means there is no UI thread to marshal to, so the request is
                // dropped after logging.
                if (trayApp == null)
                {
                    Log("TrayApplication.Instance is null, cannot open window");
                    return;
                }

                // TrayApplication.InvokeOnUIThread handles all the threading
                Log("Using TrayApplication.InvokeOnUIThread");
                trayApp.InvokeOnUIThread(() =>
                {
                    try
                    {
                        Log("InvokeOnUIThread executing OpenMainWindow");
                        trayApp.OpenMainWindow(path);
                    }
                    catch (Exception ex2)
                    {
                        Log($"Error in InvokeOnUIThread OpenMainWindow: {ex2.Message}\n{ex2.StackTrace}");
                    }
                });
            }
            catch (Exception ex)
            {
                Log($"Error in OpenMainWindowSafe: {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Creates the folder on demand and appends one timestamped line per call. Every failure is
        /// swallowed so callers never get an exception from logging.
        /// </summary>
        private void Log(string message)
        {
            try
            {
                var logDir = System.IO.Path.GetDirectoryName(LogPath);
                if (!string.IsNullOrEmpty(logDir) && !System.IO.Directory.Exists(logDir))
                {
                    System.IO.Directory.CreateDirectory(logDir);
                }
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                string logEntry = $"[{timestamp}] {message}{Environment.NewLine}";
                System.IO.File.AppendAllText(LogPath, logEntry);
            }
            catch { }
        }

        /// <summary>
        /// The soundType names the MP3 file, for example "message" → message.mp3. A null config
        /// counts as sound enabled. Playback runs on a pool thread because it blocks while the clip
        /// plays.
        /// </summary>
        private void PlayNotificationSound(string soundType = "notification")
        {
            // Sound follows the user's Notification Sound setting.
            if (_config != null && !_config.NotificationSoundEnabled)
            {
                Log("Notification sound disabled; skipping playback");
                return;
            }

            System.Threading.ThreadPool.QueueUserWorkItem(_ =>
            {
                WaveOutEvent waveOut = null;
                Mp3FileReader mp3Reader = null;
                try
                {
                    // Check AppData first (for updated sounds), then fallback to app directory
                    string appDataSound = System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        "SchoolApp",
                        $"{soundType}.mp3");

                    string appDirSound = System.IO.Path.Combine(
                        AppContext.BaseDirectory,
                        "Resources",
                        $"{soundType}.mp3");

                    // A file under local app data overrides the shipped Resources copy. If neither
                    // exists, the Resources path is kept and the check below fails, so the system
                    // Asterisk sound plays instead.
                    string soundPath = System.IO.File.Exists(appDataSound) ? appDataSound : appDirSound;

                    Log($"Attempting to play sound: {soundPath}");

                    if (System.IO.File.Exists(soundPath))
                    {
                        mp3Reader = new Mp3FileReader(soundPath);
                        waveOut = new WaveOutEvent();
                        waveOut.Init(mp3Reader);
                        waveOut.Play();

                        // Block until the clip finishes; bail out after 5s in case the
                        // clip is longer than expected or the output device never drains.
                        var deadline = DateTime.Now.AddSeconds(5);
                        // Polls every 50 ms, so the wait stops after roughly 100 checks even if
                        // the state never leaves Playing.
                        while (waveOut.PlaybackState == PlaybackState.Playing && DateTime.Now < deadline)
                        {
                            System.Threading.Thread.Sleep(50);
                        }
                        Log($"Sound playback completed: {soundType}");
                    }
                    else
                    {
                        Log($"Sound file not found: {soundPath}, using system sound");
                        System.Media.SystemSounds.Asterisk.Play();
                    }
                }
                catch (Exception ex)
                {
                    Log($"Failed to play notification sound: {ex.Message}");
                    // Fallback to system sound
                    try { System.Media.SystemSounds.Asterisk.Play(); } catch { }
                }
                finally
                {
                    // Disposal runs on every path, including the timeout and exceptions, so the
                    // output device and file are released.
                    waveOut?.Dispose();
                    mp3Reader?.Dispose();
                }
            });
        }

        /// <summary>
        /// Plays the sound first, then builds a silent toast whose click carries action=open plus a
        /// path. The path is checked against the allowlist here and again on activation.
        /// </summary>
        public void ShowNotification(WebSocketMessage message)
        {
            try
            {
                Log($"Showing notification: {message.Title}");

                // Play notification sound (this follows the user's sound preference)
                PlayNotificationSound("notification");

                // Disable built-in Windows sound so only our custom sound plays
                var toastContent = new ToastContentBuilder()
                    .AddAudio(new ToastAudio { Silent = true }) // Silent toast - our sound plays instead
                    .AddArgument("action", "open");

                // For example, "/marks" is passed through, while "/marks/extra" or a null path
                // makes the click open "/notifications".
                if (SafeNotificationPath(message.NavigationPath))
                    toastContent.AddArgument("path", message.NavigationPath);
                else
                    // Unknown navigation path: never trust the server; show inbox.
                    toastContent.AddArgument("path", "/notifications");

                // Title and body fall back to fixed text or empty when the message lacks them.
                toastContent.AddText(message.Title ?? "StudyTrail")
                    .AddText(message.Body ?? "")
                    .Show();

                Log("Notification shown successfully");
            }
            catch (Exception ex)
            {
                Log($"ERROR showing notification: {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// A click leads to the "openChat" branch in OnToastActivated, which builds the messages
        /// URL from chatId; a null ChatId is sent as an empty string.
        /// </summary>
        public void ShowChatMessage(WebSocketMessage message)
        {
            try
            {
                Log($"Showing chat message from: {message.SenderName}, body: {message.Body}");

                // Play message sound (follows the user's sound preference)
                PlayNotificationSound("message");

                // Disable built-in Windows sound so only our custom sound plays
                var toastContent = new ToastContentBuilder()
                    .AddAudio(new ToastAudio { Silent = true }) // Silent toast - our sound plays instead
                    .AddArgument("action", "openChat")
                    .AddArgument("chatId", message.ChatId ?? "")
                    .AddText(message.SenderName ?? "New Message")
                    .AddText(message.Body ?? "")
                    .Show();

                Log("Chat notification shown successfully");
            }
            catch (Exception ex)
            {
                Log($"ERROR showing chat notification: {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// The hero image is added only for a non-empty ImageUrl, which must parse as an absolute
        /// URI. The sound is queued before Show, so the two start close together.
        /// </summary>
        public void ShowNewsNotification(WebSocketMessage message)
        {
            var toastContent = new ToastContentBuilder()
                .AddAudio(new ToastAudio { Silent = true })
                .AddArgument("action", "openNews")
                .AddArgument("newsId", message.NewsId ?? "");

            if (!string.IsNullOrEmpty(message.ImageUrl))
            {
                toastContent.AddHeroImage(new Uri(message.ImageUrl));
            }

            toastContent.AddText(message.Title ?? "📰 News Update")
                .AddText(message.Body ?? "")
                .AddAttributionText("StudyTrail");

            // Play notification sound
            PlayNotificationSound("notification");

            toastContent.Show();
        }

        /// <summary>
        /// Uses the incoming-call scenario with the looping system call sound instead of the silent
        /// toast and custom MP3. Only IsVideo == true selects the video label.
        /// </summary>
        public void ShowIncomingCall(WebSocketMessage message)
        {
            string callType = message.IsVideo == true ? "📹 Video Call" : "📞 Voice Call";

            // The toast body also carries answerCall, so clicking outside the buttons answers the
            // call just as the Answer button does.
            var toastContent = new ToastContentBuilder()
                .SetToastScenario(ToastScenario.IncomingCall)
                .AddArgument("action", "answerCall")
                .AddArgument("roomId", message.RoomId ?? "");

            // Caller's profile avatar (cropped as a circle in the toast)
            if (!string.IsNullOrEmpty(message.SenderAvatar))
            {
                toastContent.AddAppLogoOverride(
                    new Uri(message.SenderAvatar),
                    ToastGenericAppLogoCrop.Circle);
            }

            // Both buttons use background activation and carry the same roomId; OnToastActivated
            // acts on them without bringing up the window.
            toastContent
                .AddText(message.CallerName ?? "Incoming Call")
                .AddText($"{callType} from {message.RoomName ?? "Unknown Room"}")
                .AddButton(new ToastButton()
                    .SetContent("Answer")
                    .AddArgument("action", "answerCall")
                    .AddArgument("roomId", message.RoomId ?? "")
                    .SetBackgroundActivation())
                .AddButton(new ToastButton()
                    .SetContent("Decline")
                    .AddArgument("action", "declineCall")
                    .AddArgument("roomId", message.RoomId ?? "")
                    .SetBackgroundActivation())
                .AddAudio(new Uri("ms-winsoundevent:Notification.Looping.Call"), loop: true)
                .Show(toast => toast.Tag = message.RoomId ?? "");
        }

        /// <summary>
        /// Removes the call toast tagged with this room id when the call ends; any error, such as a
        /// missing toast, is ignored.
        /// </summary>
        public void DismissCallNotification(string roomId)
        {
            try
            {
                // Remove the call toast from history when call ends/cancelled
                ToastNotificationManagerCompat.History.Remove(roomId);
            }
            catch { }
        }

        /// <summary>
        /// Removes every toast this app has in the notification history.
        /// </summary>
        public void ClearAll()
        {
            ToastNotificationManagerCompat.History.Clear();
        }

        /// <summary>
        /// An anchored allowlist. Null or empty gives false, and only the whole string may match.
        /// For example, "/homework?homework=42" and "/notifications" pass, while
        /// "/homework?homework=42&amp;x=1", "/marks/" and "/lesson-report?lesson=abc" fail.
        /// </summary>
        private static bool SafeNotificationPath(string path)
        {
            return !string.IsNullOrEmpty(path) && System.Text.RegularExpressions.Regex.IsMatch(path,
                @"^/(?:lesson-report\?lesson=\d+|homework\?homework=\d+|marks|notifications)$");
        }
    }
}
