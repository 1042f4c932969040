/*
 * Drives the real tray program against the shared test server and inspects what it produces: toast
 * windows, the main window's WebView2 address, the timetable page, and where the wallpaper window
 * sits under the desktop shell. Each test builds a TrayApplication from a freshly signed-in config
 * and waits for its socket to connect. It then makes the server send events, or reaches the
 * program's private members through reflection. The constructor and Dispose clear toasts before
 * and after each test and collect unhandled UI exceptions, so any such exception fails the test at
 * teardown.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Web.WebView2.WinForms;

namespace SchoolApp.Tests;

/// <summary>The tray program against stubs/server: toasts, their clicks, calls, logout, the timetable preview and wallpaper.</summary>
public sealed class TrayTests : IClassFixture<SchoolServer>, IDisposable
{
    /// <summary>
    /// Flags for reaching the program's private instance fields and methods, and the protected
    /// Control.OnClick.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly SchoolServer _server;
    /// <summary>
    /// The ThreadException handler fills this list and Dispose reads it, so every access takes the
    /// lock.
    /// </summary>
    private readonly List<Exception> _errors = new();
    private TrayApplication? _tray;

    /// <summary>Errors the UI thread would hand to Program's ThreadException handler as critical reports.</summary>
    private void OnError(object sender, ThreadExceptionEventArgs e) { lock (_errors) _errors.Add(e.Exception); }

    public TrayTests(SchoolServer server)
    {
        _server = server;
        CloseToasts();
        // The handler is added for each test and removed in Dispose, so a test sees only its own
        // UI exceptions.
        Ui.Run(() => { Application.ThreadException += OnError; return 0; }).Wait();
    }

    public void Dispose()
    {
        Ui.Run(() => { _tray?.Dispose(); Application.ThreadException -= OnError; return 0; }).Wait();
        CloseToasts();
        // Any UI exception raised during the test fails it here, after cleanup has already run.
        lock (_errors) Assert.Empty(_errors);
    }

    private static void CloseToasts()
    {
        ToastNotificationManagerCompat.History.Clear();
        // Clearing the history must also close the open toast windows before the test goes on.
        Until(() => Toasts().Count == 0);
    }

    /// <summary>Sounds off: on Mono their failed playback falls back to SystemSounds, after which Chromium often takes 20 s to start.</summary>
    private async Task<AppConfig> ConfigAsync() => new()
    {
        ApiBaseUrl = _server.Url, WebAppUrl = _server.Url, WebSocketUrl = _server.Url.Replace("http", "ws") + "/ws/notifications/",
        AuthToken = await _server.SignInAsync("student"), RefreshToken = "r1", DesktopLanguage = "en", NotificationSoundEnabled = false
    };

    /// <summary>The tray program built on the UI thread, with its socket connected.</summary>
    private async Task<TrayApplication> StartAsync(AppConfig config)
    {
        _tray = await Ui.Run(() => new TrayApplication(config));
        // Most tests expect server events to reach the program, so nothing goes on until the
        // private socket client reports Connected.
        Until(() => Socket(_tray).State == ConnectionState.Connected);
        return _tray;
    }

    private static WebSocketClient Socket(TrayApplication tray) => (WebSocketClient)typeof(TrayApplication).GetField("_wsClient", Private)!.GetValue(tray);

    private static void Until(Func<bool> condition, int seconds = 30)
    {
        // Polls every 50 ms until the condition holds, and throws TimeoutException once the
        // deadline passes, 30 seconds by default.
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (true)
        {
            // An InvalidOperationException counts as not yet true, e.g. when Single finds no
            // window yet.
            try { if (condition()) return; } catch (InvalidOperationException) { }
            if (DateTime.UtcNow > deadline) throw new TimeoutException("The condition did not come true.");
            Thread.Sleep(50);
        }
    }

    /// <summary>The toast stand-in's open windows, each as its texts joined by new lines.</summary>
    private static List<(Form Window, string Text)> Toasts() => Application.OpenForms.Cast<Form>().ToArray()
        .Where(f => f.GetType().Name == "ToastWindow").Select(f => (f, string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text)))).ToList();

    /// <summary>Clicks the toast's body, as the user would.</summary>
    private static void Click(Form toast) => toast.BeginInvoke(new Action(() =>
        typeof(Control).GetMethod("OnClick", Private)!.Invoke(toast.Controls[0], new object[] { EventArgs.Empty })));

    /// <summary>
    /// ExecuteScriptAsync returns the script's result as JSON, so strings arrive in quotes, e.g.
    /// "Updated…". Before the browser core exists, the result is the text null.
    /// </summary>
    private static string Eval(WebView2 view, string script) => view.CoreWebView2?.ExecuteScriptAsync(script).Result ?? "null";

    /// <summary>
    /// Compares the page's path and query with the JSON-quoted path, e.g. "/marks", once the main
    /// window is visible.
    /// </summary>
    private static void UntilAt(TrayApplication tray, string path) =>
        Until(() => tray.GetMainWindow() is { Visible: true } window && Eval(window.Controls.OfType<WebView2>().Single(), "location.pathname+location.search") == JsonSerializer.Serialize(path));

    [Fact]
    public async Task AChatMessageShowsOneToastAndNoneForOnesOwnOrADuplicate()
    {
        var tray = await StartAsync(await ConfigAsync());
        var me = await _server.SignInAsync("student");
        var other = await _server.SignInAsync("student2");
        await _server.PostAsync(me, "/api/chat/threads/1/messages/", new { body = "mine" });
        // The owner's post comes first. Only the other user's posts may raise toasts, each titled
        // with the sender's name.
        var hello = await _server.PostAsync(other, "/api/chat/threads/1/messages/", new { body = "hello" });
        Until(() => Toasts().Any(t => t.Text == "Bekzod Tursunov\nhello"));
        // The same event delivered again, through the socket client's own parsing.
        typeof(WebSocketClient).GetMethod("ProcessMessage", Private)!.Invoke(Socket(tray),
            new object[] { JsonSerializer.Serialize(new { type = "message.created", thread_id = "1", payload = hello }) });
        // Another message after the replay gives a duplicate toast time to appear before the final
        // count.
        await _server.PostAsync(other, "/api/chat/threads/1/messages/", new { body = "later" });
        Until(() => Toasts().Any(t => t.Text.EndsWith("later")));
        // Exactly these two toasts: none for the owner's post and none for the replayed event.
        Assert.Equal(new[] { "Bekzod Tursunov\nhello", "Bekzod Tursunov\nlater" }, Toasts().Select(t => t.Text).OrderBy(t => t));
    }

    [Fact]
    public async Task AToastClickOpensTheMainWindowAtAnAllowListedPathOnly()
    {
        var tray = await StartAsync(await ConfigAsync());
        // A toast raised outside the program that asks it to open a path the program does not
        // allow.
        new ToastContentBuilder().AddArgument("action", "open").AddArgument("path", "/admin").AddText("Forged").Show();
        Until(() => Toasts().Count == 1);
        Click(Toasts()[0].Window);
        // The click must still open the main window, but at the root path.
        UntilAt(tray, "/");

        var teacher = await _server.SignInAsync("teacher", "teacher123");
        await _server.PostAsync(teacher, "/api/notifications/", new { title = "Marks", body = "New mark", url = "/marks" });
        Until(() => Toasts().Any(t => t.Text == "Marks\nNew mark"));
        // Single also requires the earlier toast to be gone by now.
        Click(Toasts().Single().Window);
        // The notification's own url is allowed, so it becomes the page that opens.
        UntilAt(tray, "/marks");
    }

    [Fact]
    public async Task AnIncomingCallShowsItsTaggedToastUntilTheCallEnds()
    {
        await StartAsync(await ConfigAsync());
        var other = await _server.SignInAsync("student2");
        var room = (await _server.PostAsync(other, "/api/calls/threads/1/start/", new { video = true })).GetProperty("room_id").GetString();
        // The call toast starts with the caller's name, followed by a video-call line that names
        // the room.
        Until(() => Toasts().Any(t => t.Text.StartsWith("Bekzod Tursunov\n📹 Video Call from Aziza & Bekzod")));
        await _server.PostAsync(other, $"/api/calls/rooms/{room}/leave/");
        // Leaving the room ends the call, which must remove its toast without any click.
        Until(() => Toasts().Count == 0);
    }

    [Fact]
    public async Task LogoutClearsTokensCredentialsAndTheWallpaperCache()
    {
        var config = await ConfigAsync();
        config.RememberMe = true;
        CredentialManager.SaveCredentials("student", "student123", _server.Url);
        // The cache entry is filled before the program starts, so the test can see logout remove
        // it.
        var key = WallpaperCache.AccountKey(config);
        Assert.True(WallpaperCache.Save(key, await DesktopApi.GetWallpaperAsync(config, default)));
        var tray = await StartAsync(config);
        await Ui.Run(() => { tray.HandleLogout(); return 0; });
        var saved = AppConfig.Load();
        // Tokens and the user id must be cleared both in memory and in the saved config file.
        Assert.Equal(("", "", "", "", ""), (config.AuthToken, config.RefreshToken, config.UserId, saved.AuthToken, saved.RefreshToken));
        Assert.False(CredentialManager.HasSavedCredentials());
        Assert.Null(WallpaperCache.Load(key));
    }

    [Fact]
    public async Task ThePreviewShowsTheServersTimetableAndAHomeworkClickOpensIt()
    {
        var config = await ConfigAsync();
        var tray = await StartAsync(config);
        await Ui.Run(() =>
        {
            var menu = (ContextMenuStrip)typeof(TrayApplication).GetField("_contextMenu", Private)!.GetValue(tray);
            // The context menu is private. The preview item sits under the Desktop timetable
            // submenu and is found by its English text.
            var desktop = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Desktop timetable");
            desktop.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Preview timetable").PerformClick();
            return 0;
        });
        var view = (await Ui.Run(() => Application.OpenForms.OfType<TimetableWallpaperWindow>().Single())).Controls.OfType<WebView2>().Single();
        // The page's status line starts with Updated once it has drawn the timetable.
        Until(() => Eval(view, "document.getElementById('status').textContent").StartsWith("\"Updated"));

        using var snapshot = JsonDocument.Parse(await DesktopApi.GetWallpaperAsync(config, default));
        // Collects every homework id in the server's snapshot, whether assigned or due, in any
        // cell, and sorts them, e.g. [1,2,5]. The page's data-hw ids, sorted numerically, must
        // serialize to the same text.
        var homework = snapshot.RootElement.GetProperty("days").EnumerateArray().SelectMany(d => d.GetProperty("cells").EnumerateArray())
            .SelectMany(c => c.GetProperty("assigned").EnumerateArray().Concat(c.GetProperty("due").EnumerateArray())).Select(h => h.GetProperty("id").GetInt32()).OrderBy(i => i);
        Assert.Equal(JsonSerializer.Serialize(homework), Eval(view, "[...document.querySelectorAll('[data-hw]')].map(e => +e.dataset.hw).sort((a, b) => a - b)"));

        // Clicks the first homework element and returns its id without the JSON quotes.
        var clicked = Eval(view, "(() => { const e = document.querySelector('[data-hw]'); e.click(); return e.dataset.hw; })()").Trim('"');
        // The homework page opens in the config's language, with that id as the query.
        UntilAt(tray, $"/en/homework?homework={clicked}");
    }

    [Fact]
    public async Task TheWallpaperGoesIntoTheDesktopShellsWorkerWindowAndWithoutAShellTheAppSaysSo()
    {
        var missing = await Ui.Run(() =>
        {
            using var form = new Form();
            form.Show();
            // With no desktop shell window present, attaching must fail with this message.
            return Assert.Throws<InvalidOperationException>(() => DesktopShell.Attach(form, Screen.PrimaryScreen!)).Message;
        });
        Assert.Equal("Windows desktop is unavailable.", missing);

        // The desktop-shell program from the test output folder provides the Progman window that
        // the wallpaper attaches to.
        using var shell = Process.Start(Path.Combine(AppContext.BaseDirectory, "desktop-shell"))!;
        try
        {
            Until(() => Ui.Run(() => DesktopShell.FindWindow("Progman", null)).Result != IntPtr.Zero);
            var config = await ConfigAsync();
            config.TimetableWallpaperEnabled = true;
            await StartAsync(config);
            Until(() => Ui.Run(() => Application.OpenForms.OfType<TimetableWallpaperWindow>().Any()).Result);
            var wallpaper = await Ui.Run(() => Application.OpenForms.OfType<TimetableWallpaperWindow>().Single());
            Until(() => Eval(wallpaper.Controls.OfType<WebView2>().Single(), "document.getElementById('status').textContent").StartsWith("\"Updated"));
            // FindWindowEx with no parent searches the top-level windows after Progman for a
            // WorkerW. The wallpaper must be a child of that window and cover the whole primary
            // screen.
            var (parent, worker, bounds) = await Ui.Run(() => (DesktopShell.GetParent(wallpaper.Handle),
                DesktopShell.FindWindowEx(IntPtr.Zero, DesktopShell.FindWindow("Progman", null), "WorkerW", null), wallpaper.Bounds));
            Assert.NotEqual(IntPtr.Zero, worker);
            Assert.Equal((worker, Screen.PrimaryScreen!.Bounds), (parent, bounds));

            // Two seconds with a window under the pointer pause the wallpaper and hide its page; the desktop again shows it.
            var view = wallpaper.Controls.OfType<WebView2>().Single();
            var cover = await Ui.Run(() =>
            {
                // A window at 100,100, sized 300 by 200, with the pointer placed at 250,200,
                // inside it.
                var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new System.Drawing.Rectangle(100, 100, 300, 200) };
                form.Show();
                Cursor.Position = new System.Drawing.Point(250, 200);
                return form;
            });
            Until(() => !Ui.Run(() => view.Visible).Result);
            // Closing the window and moving the pointer to 900,600, off it, must bring the page
            // back.
            await Ui.Run(() => { cover.Dispose(); Cursor.Position = new System.Drawing.Point(900, 600); return 0; });
            Until(() => Ui.Run(() => view.Visible).Result);
        }
        finally
        {
            // Clearing _tray keeps Dispose from releasing the program a second time.
            await Ui.Run(() => { _tray?.Dispose(); _tray = null; return 0; });
            shell.Kill();
        }
    }
}
