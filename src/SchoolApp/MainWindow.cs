using System.Text.Json;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SchoolApp;

/// <summary>
/// The school's web app in WebView2. The page talks to the desktop through the injected call
/// bridge and its own messages; closing the window only hides it while the tray keeps running.
/// </summary>
public sealed class MainWindow : Form
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };
    private static readonly string DataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp");
    private static readonly string LogPath = Path.Combine(DataFolder, "mainwindow.log");
    private readonly WebView2 _view = new() { Dock = DockStyle.Fill, DefaultBackgroundColor = Color.FromArgb(16, 22, 34) };
    private readonly AppConfig _config;
    private readonly Uri _home;
    private string _startUrl;

    public MainWindow(AppConfig config)
    {
        _config = config;
        _home = new Uri(config.WebAppUrl.TrimEnd('/') + "/");
        _startUrl = _home.AbsoluteUri;
        Text = "StudyTrail";
        AutoScaleDimensions = new SizeF(96F, 96F); AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(1200, 780); MinimumSize = new Size(800, 500); StartPosition = FormStartPosition.CenterScreen;
        BackColor = Color.FromArgb(16, 22, 34); ForeColor = Color.FromArgb(234, 242, 252); Font = new Font("Segoe UI", 10F);
        try { Icon = new Icon(Path.Combine(AppContext.BaseDirectory, "Resources", "app.ico")); } catch { }
        Controls.Add(_view);
        Shown += async (_, _) => await InitializeAsync();
    }

    private static void Log(string message)
    {
        try
        {
            Directory.CreateDirectory(DataFolder);
            File.AppendAllText(LogPath, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] {message}{Environment.NewLine}");
        }
        catch { }
    }

    private async Task InitializeAsync()
    {
        try
        {
            var environment = await CoreWebView2Environment.CreateAsync(null, Path.Combine(DataFolder, "WebView2"));
            if (IsDisposed) return;
            await _view.EnsureCoreWebView2Async(environment);
            if (IsDisposed) return;
            var core = _view.CoreWebView2!;
            await core.AddScriptToExecuteOnDocumentCreatedAsync(DesktopCallBridge.Script);
            await core.AddScriptToExecuteOnDocumentCreatedAsync(DesktopAlertAudio.Script);
            core.NavigationCompleted += (_, e) =>
            {
                Log($"Navigation completed: {e.IsSuccess}");
                if (e.IsSuccess) { SyncAuthTokens(_config.AuthToken, _config.RefreshToken); SetAppLanguage(_config.DesktopLanguage); }
            };
            core.WebMessageReceived += async (_, e) => await HandleMessageAsync(e);
            Log($"Opening {_startUrl}");
            core.Navigate(_startUrl);
        }
        catch (Exception ex)
        {
            Log($"WebView2 initialization failed: {ex}");
        }
    }

    private async Task HandleMessageAsync(CoreWebView2WebMessageReceivedEventArgs e)
    {
        try
        {
            using var document = JsonDocument.Parse(e.TryGetWebMessageAsString());
            var message = document.RootElement;
            var type = message.GetProperty("type").GetString();
            Log($"Page message: {type}");
            var app = TrayApplication.Instance!;
            switch (type)
            {
                case "desktop.call":
                    var id = message.GetProperty("id").GetString();
                    object reply;
                    try { reply = new { id, result = await app.HandleCallBridgeAsync(message) }; }
                    catch (Exception ex) { Log($"Desktop call failed: {ex.Message}"); reply = new { id, error = ex.Message }; }
                    Run($"window.schoolDesktopCalls&&window.schoolDesktopCalls.complete({JsonSerializer.Serialize(reply, NativeCallService.Json)})");
                    break;
                case "desktop.tokens":
                    app.UpdateAuthToken(message.GetProperty("access").GetString()!,
                        message.TryGetProperty("refresh", out var refresh) ? refresh.GetString() : null);
                    break;
                case "desktop.language":
                    app.SetAppLanguage(message.GetProperty("code").GetString() ?? "", updateWebsite: false);
                    break;
                case "desktop.logout":
                    app.HandleLogout();
                    break;
            }
        }
        catch (Exception ex)
        {
            Log($"Page message failed: {ex.Message}");
        }
    }

    private async void Run(string script)
    {
        if (_view.CoreWebView2 == null) return;
        try { await _view.ExecuteScriptAsync(script); }
        catch (Exception ex) { Log($"Script failed: {ex.Message}"); }
    }

    /// <summary>Opens a path of the web app.</summary>
    public void NavigateTo(string path)
    {
        var url = _home.AbsoluteUri + path.TrimStart('/');
        _startUrl = url;
        _view.CoreWebView2?.Navigate(url);
    }

    public void SyncAuthTokens(string? accessToken, string? refreshToken) =>
        Run($"window.schoolDesktop&&window.schoolDesktop.setTokens({JsonSerializer.Serialize(accessToken ?? "")},{JsonSerializer.Serialize(refreshToken)})");

    public void SetAppLanguage(string code) =>
        Run($"window.schoolDesktop&&window.schoolDesktop.setLanguage({JsonSerializer.Serialize(code)})");

    public void NotifyNativeCallEnded() => Run("window.schoolDesktopCalls&&window.schoolDesktopCalls.ended()");

    /// <summary>Saves the web app's alert sounds where NotificationHandler and CallHandler look first.</summary>
    internal static async Task InitializeRingtoneAsync(AppConfig config)
    {
        Directory.CreateDirectory(DataFolder);
        foreach (var name in new[] { "message", "notification", "ringtone" })
        {
            try
            {
                var bytes = await Http.GetByteArrayAsync($"{config.WebAppUrl.TrimEnd('/')}/sounds/{name}.mp3");
                var file = Path.Combine(DataFolder, name + ".mp3");
                File.WriteAllBytes(file + ".tmp", bytes);
                File.Move(file + ".tmp", file, true);
                Log($"Saved {name}.mp3 ({bytes.Length} bytes)");
            }
            catch (Exception ex) { Log($"Could not save {name}.mp3: {ex.Message}"); }
        }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // The user's close hides the window; the tray keeps running.
        if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); return; }
        base.OnFormClosing(e);
    }
}
