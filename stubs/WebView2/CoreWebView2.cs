// Stand-in for the WebView2 SDK (Microsoft.Web.WebView2.Core): hands the browser work to headless Chromium over the DevTools protocol.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core;

public enum CoreWebView2PermissionState { Default, Allow, Deny }
public enum CoreWebView2HostResourceAccessKind { Deny, Allow, DenyCors }

public sealed class CoreWebView2Environment
{
    internal string Executable { get; }
    internal string UserDataFolder { get; }
    /// <summary>
    /// When its arguments are null, WebView2's CreateAsync uses the installed runtime and a user
    /// data folder beside the app's executable, and throws when no runtime is found. CreateAsync
    /// here falls back to /usr/bin and the temp path, and a missing executable only shows up when
    /// the control first launches Chromium.
    /// </summary>
    private CoreWebView2Environment(string executable, string userDataFolder) { Executable = executable; UserDataFolder = userDataFolder; }

    /// <summary>The profile is kept in userDataFolder; browserExecutableFolder holds the chromium executable (default /usr/bin).</summary>
    public static Task<CoreWebView2Environment> CreateAsync(string? browserExecutableFolder = null, string? userDataFolder = null) =>
        Task.FromResult(new CoreWebView2Environment(Path.Combine(browserExecutableFolder ?? "/usr/bin", "chromium"),
            userDataFolder ?? Path.Combine(Path.GetTempPath(), "WebView2StandIn")));
}

/// <summary>
/// These flags are stored, but nothing in this stub reads them; in WebView2 each one turns the
/// matching browser feature on or off.
/// </summary>
public sealed class CoreWebView2Settings
{
    public bool AreDefaultContextMenusEnabled { get; set; } = true;
    public bool AreDevToolsEnabled { get; set; } = true;
    public bool AreBrowserAcceleratorKeysEnabled { get; set; } = true;
    public bool IsStatusBarEnabled { get; set; } = true;
    public bool IsZoomControlEnabled { get; set; } = true;
}

public sealed class CoreWebView2NavigationStartingEventArgs : EventArgs
{
    internal CoreWebView2NavigationStartingEventArgs(string uri) => Uri = uri;
    public string Uri { get; }
    public bool Cancel { get; set; }
}

public sealed class CoreWebView2NavigationCompletedEventArgs : EventArgs
{
    internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess) => IsSuccess = isSuccess;
    public bool IsSuccess { get; }
}

public sealed class CoreWebView2NewWindowRequestedEventArgs : EventArgs
{
    internal CoreWebView2NewWindowRequestedEventArgs(string uri) => Uri = uri;
    public string Uri { get; }
    /// <summary>
    /// Handled changes nothing here, since the popup is closed whatever a handler sets. WebView2
    /// opens the popup in a new window when Handled stays false.
    /// </summary>
    public bool Handled { get; set; }
}

public sealed class CoreWebView2PermissionRequestedEventArgs : EventArgs
{
    public CoreWebView2PermissionState State { get; set; }
}

public sealed class CoreWebView2WebMessageReceivedEventArgs : EventArgs
{
    internal CoreWebView2WebMessageReceivedEventArgs(string source, string json) { Source = source; WebMessageAsJson = json; }
    public string Source { get; }
    public string WebMessageAsJson { get; }
    public string TryGetWebMessageAsString()
    {
        using var document = JsonDocument.Parse(WebMessageAsJson);
        return document.RootElement.ValueKind == JsonValueKind.String ? document.RootElement.GetString()!
            : throw new ArgumentException("The web message is not a string.");
    }
}

public sealed class CoreWebView2
{
    private const string Binding = "__webviewPost";
    // chrome.webview for every document: postMessage goes out through the Runtime binding, PostWebMessageAsJson comes in
    // through __webviewReceive as a MessageEvent for the 'message' listeners.
    private const string Bootstrap = """
        (()=>{const listeners=[];window.chrome=window.chrome||{};
        window.chrome.webview={postMessage:m=>window.__webviewPost(JSON.stringify(m)),
          addEventListener:(t,f)=>{if(t==='message')listeners.push(f);},
          removeEventListener:(t,f)=>{const i=listeners.indexOf(f);if(i>=0)listeners.splice(i,1);}};
        window.__webviewReceive=data=>{const e=new MessageEvent('message',{data});for(const f of listeners.slice())f.call(window.chrome.webview,e);};})();
        """;
    // Controls whose environments share a user data folder share one Chromium, each with a page of its own, as WebView2
    // shares one browser process between them (a second Chromium would find the profile in use).
    private static readonly Dictionary<string, (Task<Cdp> Browser, int Views)> Browsers = new();
    private readonly Cdp _cdp;
    private readonly string _target, _session, _folder;
    private readonly WinForms.WebView2 _view;
    private readonly ConcurrentDictionary<string, (string Folder, CoreWebView2HostResourceAccessKind Access)> _hosts = new(StringComparer.OrdinalIgnoreCase);
    private string _url = "about:blank";
    private bool _failed;

    public CoreWebView2Settings Settings { get; } = new();
    public event EventHandler<CoreWebView2NavigationStartingEventArgs>? NavigationStarting;
    public event EventHandler<CoreWebView2NavigationCompletedEventArgs>? NavigationCompleted;
    public event EventHandler<CoreWebView2NewWindowRequestedEventArgs>? NewWindowRequested;
    public event EventHandler<CoreWebView2WebMessageReceivedEventArgs>? WebMessageReceived;
    /// <summary>Never raised: headless Chromium shows no permission prompts and denies every request itself.</summary>
    public event EventHandler<CoreWebView2PermissionRequestedEventArgs>? PermissionRequested { add { } remove { } }

    private CoreWebView2(Cdp cdp, string target, string session, string folder, WinForms.WebView2 view)
    {
        _cdp = cdp; _target = target; _session = session; _folder = folder; _view = view;
    }

    internal static async Task<CoreWebView2> CreateAsync(CoreWebView2Environment environment, WinForms.WebView2 view, Size size, Color background)
    {
        string folder = environment.UserDataFolder;
        Task<Cdp> launch;
        bool first;
        lock (Browsers)
        {
            first = !Browsers.TryGetValue(folder, out var shared);
            launch = first ? Cdp.LaunchAsync(environment.Executable, folder) : shared.Browser;
            Browsers[folder] = (launch, shared.Views + 1);
        }
        Cdp cdp;
        try { cdp = await launch.ConfigureAwait(false); }
        catch { Release(folder); throw; }
        try
        {
            // The first control takes the page Chromium opened with.
            var targets = await cdp.SendAsync("Target.getTargets").ConfigureAwait(false);
            string? target = targets.GetProperty("targetInfos").EnumerateArray().Where(t => first && t.GetProperty("type").GetString() == "page")
                .Select(t => t.GetProperty("targetId").GetString()).FirstOrDefault()
                ?? (await cdp.SendAsync("Target.createTarget", new { url = "about:blank" }).ConfigureAwait(false)).GetProperty("targetId").GetString();
            var attached = await cdp.SendAsync("Target.attachToTarget", new { targetId = target, flatten = true }).ConfigureAwait(false);
            var core = new CoreWebView2(cdp, target!, attached.GetProperty("sessionId").GetString()!, folder, view);
            cdp.Event += core.OnEvent;
            await cdp.SendAsync("Target.setDiscoverTargets", new { discover = true }).ConfigureAwait(false);
            await core.Send("Page.enable").ConfigureAwait(false);
            await core.Send("Runtime.enable").ConfigureAwait(false);
            await core.Send("Runtime.addBinding", new { name = Binding }).ConfigureAwait(false);
            await core.Send("Page.addScriptToEvaluateOnNewDocument", new { source = Bootstrap }).ConfigureAwait(false);
            await core.Send("Fetch.enable", new { patterns = new[] { new { urlPattern = "*" } } }).ConfigureAwait(false);
            await core.SetBackground(background).ConfigureAwait(false);
            await core.Resize(size).ConfigureAwait(false);
            await core.Send("Page.startScreencast", new { format = "jpeg", quality = 85, maxWidth = 4096, maxHeight = 4096 }).ConfigureAwait(false);
            return core;
        }
        catch { if (Release(folder)) cdp.Dispose(); throw; }
    }

    /// <summary>One control less on the folder's Chromium; true when it was the last, and Chromium is to end.</summary>
    private static bool Release(string folder)
    {
        lock (Browsers)
        {
            var shared = Browsers[folder];
            if (shared.Views == 1) return Browsers.Remove(folder);
            Browsers[folder] = (shared.Browser, shared.Views - 1);
            return false;
        }
    }

    private Task<JsonElement> Send(string method, object? parameters = null) => _cdp.SendAsync(method, parameters, _session);
    // Fire-and-forget commands; their failures (e.g. after Close) are observed here and dropped.
    private void Post(string method, object? parameters = null) => Send(method, parameters).ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
    internal void Close()
    {
        _cdp.Event -= OnEvent;
        if (Release(_folder)) _cdp.Dispose();
        else _cdp.SendAsync("Target.closeTarget", new { targetId = _target }).ContinueWith(t => t.Exception);
    }

    /// <summary>
    /// Nothing checks the URI here, and any failure of the command is dropped by Post. WebView2
    /// throws ArgumentException for a URI that is not absolute.
    /// </summary>
    public void Navigate(string uri) => Post("Page.navigate", new { url = uri });
    public void Resume() => Post("Page.setWebLifecycleState", new { state = "active" });
    public void PostWebMessageAsJson(string webMessageAsJson) => Post("Runtime.evaluate", new { expression = $"window.__webviewReceive&&window.__webviewReceive({webMessageAsJson})" });
    public void SetVirtualHostNameToFolderMapping(string hostName, string folderPath, CoreWebView2HostResourceAccessKind accessKind) =>
        _hosts[hostName] = (Path.GetFullPath(folderPath), accessKind);

    public async Task<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript) =>
        (await Send("Page.addScriptToEvaluateOnNewDocument", new { source = javaScript }).ConfigureAwait(false)).GetProperty("identifier").GetString()!;

    /// <summary>The script's result as JSON; "null" for undefined, values JSON cannot hold and thrown exceptions, as WebView2 does.</summary>
    public async Task<string> ExecuteScriptAsync(string javaScript)
    {
        var reply = await Send("Runtime.evaluate", new { expression = javaScript, returnByValue = true }).ConfigureAwait(false);
        return !reply.TryGetProperty("exceptionDetails", out _) && reply.GetProperty("result").TryGetProperty("value", out var value) ? value.GetRawText() : "null";
    }

    internal Task SetBackground(Color color) =>
        Send("Emulation.setDefaultBackgroundColorOverride", new { color = new { r = color.R, g = color.G, b = color.B, a = color.A / 255.0 } });
    internal Task Resize(Size size) =>
        Send("Emulation.setDeviceMetricsOverride", new { width = Math.Max(1, size.Width), height = Math.Max(1, size.Height), deviceScaleFactor = 1, mobile = false });

    internal void Mouse(string type, MouseEventArgs e) => Post("Input.dispatchMouseEvent", new
    {
        type, x = e.X, y = e.Y, deltaX = 0, deltaY = -e.Delta, clickCount = type is "mousePressed" or "mouseReleased" ? 1 : 0,
        button = e.Button switch { MouseButtons.Left => "left", MouseButtons.Right => "right", MouseButtons.Middle => "middle", _ => "none" },
    });
    internal void InsertText(string text) => Post("Input.insertText", new { text });
    internal void Key(Keys keyCode)
    {
        string? key = keyCode switch
        {
            Keys.Enter => "Enter", Keys.Back => "Backspace", Keys.Tab => "Tab", Keys.Delete => "Delete", Keys.Escape => "Escape",
            Keys.Left => "ArrowLeft", Keys.Right => "ArrowRight", Keys.Up => "ArrowUp", Keys.Down => "ArrowDown", Keys.Home => "Home", Keys.End => "End", _ => null,
        };
        if (key is null) return;
        string? text = keyCode == Keys.Enter ? "\r" : null;
        Post("Input.dispatchKeyEvent", new { type = text is null ? "rawKeyDown" : "keyDown", key, code = key, windowsVirtualKeyCode = (int)keyCode, text });
        Post("Input.dispatchKeyEvent", new { type = "keyUp", key, code = key, windowsVirtualKeyCode = (int)keyCode });
    }

    private void OnEvent(string method, JsonElement args, string? session)
    {
        // Chromium cannot show a second window here, so every popup of this page is closed after NewWindowRequested.
        if (method == "Target.targetCreated" && args.GetProperty("targetInfo") is var info &&
            info.TryGetProperty("openerId", out var opener) && opener.GetString() == _target)
            _cdp.SendAsync("Target.closeTarget", new { targetId = info.GetProperty("targetId").GetString() }).ContinueWith(t => t.Exception);
        if (session != _session) return;
        switch (method)
        {
            case "Fetch.requestPaused": OnRequest(args); break;
            case "Page.frameNavigated" when !args.GetProperty("frame").TryGetProperty("parentId", out _):
                _url = args.GetProperty("frame").GetProperty("url").GetString()!;
                _failed = args.GetProperty("frame").TryGetProperty("unreachableUrl", out _);
                break;
            case "Page.loadEventFired":
                bool success = !_failed;
                _view.Raise(() => NavigationCompleted?.Invoke(this, new(success)));
                break;
            case "Page.windowOpen":
                var request = new CoreWebView2NewWindowRequestedEventArgs(args.GetProperty("url").GetString()!);
                _view.Raise(() => NewWindowRequested?.Invoke(this, request));
                break;
            case "Runtime.bindingCalled" when args.GetProperty("name").GetString() == Binding:
                var message = new CoreWebView2WebMessageReceivedEventArgs(_url, args.GetProperty("payload").GetString()!);
                _view.Raise(() => WebMessageReceived?.Invoke(this, message));
                break;
            case "Page.screencastFrame":
                Post("Page.screencastFrameAck", new { sessionId = args.GetProperty("sessionId").GetInt32() });
                // Mono paints no JPEG-backed bitmap onto a window, so each frame is copied into a plain one.
                using (var jpeg = new Bitmap(new MemoryStream(Convert.FromBase64String(args.GetProperty("data").GetString()!))))
                {
                    var frame = new Bitmap(jpeg.Width, jpeg.Height, PixelFormat.Format32bppPArgb);
                    using (var graphics = Graphics.FromImage(frame)) graphics.DrawImage(jpeg, 0, 0, jpeg.Width, jpeg.Height);
                    _view.Raise(() => _view.ShowFrame(frame));
                }
                break;
        }
    }

    // Main-frame documents pass NavigationStarting (on the UI thread) first; mapped hosts are served from their folders.
    private void OnRequest(JsonElement args)
    {
        string id = args.GetProperty("requestId").GetString()!;
        string url = args.GetProperty("request").GetProperty("url").GetString()!;
        if (args.GetProperty("resourceType").GetString() != "Document" || args.GetProperty("frameId").GetString() != _target) { Serve(id, url); return; }
        var starting = new CoreWebView2NavigationStartingEventArgs(url);
        _view.Raise(() =>
        {
            NavigationStarting?.Invoke(this, starting);
            if (!starting.Cancel) { Serve(id, url); return; }
            Post("Fetch.failRequest", new { requestId = id, errorReason = "Aborted" });
            NavigationCompleted?.Invoke(this, new(false));
        });
    }

    private void Serve(string id, string url)
    {
        var uri = new Uri(url);
        if (!uri.Scheme.StartsWith("http") || !_hosts.TryGetValue(uri.Host, out var host)) { Post("Fetch.continueRequest", new { requestId = id }); return; }
        string file = Path.Combine(host.Folder, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
        if (!File.Exists(file)) { Post("Fetch.fulfillRequest", new { requestId = id, responseCode = 404 }); return; }
        string type = Path.GetExtension(file).ToLowerInvariant() switch
        {
            ".html" or ".htm" => "text/html; charset=utf-8", ".js" or ".mjs" => "text/javascript", ".css" => "text/css", ".json" => "application/json",
            ".svg" => "image/svg+xml", ".png" => "image/png", ".jpg" or ".jpeg" => "image/jpeg", ".woff2" => "font/woff2", ".mp3" => "audio/mpeg",
            _ => "application/octet-stream",
        };
        var headers = new[] { new { name = "Content-Type", value = type } }.ToList();
        // Only Allow adds the CORS header, so Deny is served to every page just as DenyCors is.
        // WebView2 refuses Deny resources to pages of other origins.
        if (host.Access == CoreWebView2HostResourceAccessKind.Allow) headers.Add(new { name = "Access-Control-Allow-Origin", value = "*" });
        Post("Fetch.fulfillRequest", new { requestId = id, responseCode = 200, responseHeaders = headers, body = Convert.ToBase64String(File.ReadAllBytes(file)) });
    }
}
