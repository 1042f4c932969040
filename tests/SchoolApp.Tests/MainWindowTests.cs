/*
 * Runs the whole tray against the shared server. It opens the main window at /messages and waits
 * for the page to show the signed-in user. It then calls the page's schoolDesktopCalls bridge and
 * expects the server's refusal back as an error. It clicks the language and logout controls and
 * waits for them to change the tray's config. Finally it checks that closing hides the window
 * without disposing it.
 */
using Microsoft.Web.WebView2.WinForms;

namespace SchoolApp.Tests;

public class MainWindowTests : IClassFixture<SchoolServer>
{
    private readonly SchoolServer _server;
    public MainWindowTests(SchoolServer server) => _server = server;

    /// <summary>Evaluates the script in the page until its JSON result passes the check (or 30 s pass).</summary>
    private static async Task<string> Poll(WebView2 view, string script, Func<string, bool> done)
    {
        // Starts from "null", the JSON the page returns for an unset value, so a check like v !=
        // "null" keeps polling.
        var value = "null";
        for (var i = 0; i < 300 && !done(value); i++)
        {
            await Task.Delay(100);
            // Skips evaluation until the WebView2 core exists. ExecuteScriptAsync returns JSON
            // text, so string results arrive quoted.
            if (view.CoreWebView2 != null) value = await await Ui.Run(() => view.ExecuteScriptAsync(script));
        }
        return value;
    }

    [Fact]
    public async Task TheBridgeAnswersAStartRequestAndThePageReachesTheTray()
    {
        var config = new AppConfig
        {
            ApiBaseUrl = _server.Url, WebAppUrl = _server.Url, WebSocketUrl = _server.Url.Replace("http", "ws") + "/ws/notifications/",
            AuthToken = await _server.SignInAsync("student"), DesktopLanguage = "uz"
        };
        var tray = await Ui.Run(() => new TrayApplication(config));
        try
        {
            var window = await Ui.Run(() => { tray.OpenMainWindow("/messages"); return tray.GetMainWindow(); });
            var view = window.Controls.OfType<WebView2>().Single();
            Assert.Contains("Aziza Karimova", await Poll(view, "document.getElementById('who').textContent", v => v.Contains("Aziza")));

            // The server has no thread 99, so the start comes back through complete() as the server's refusal.
            await await Ui.Run(() => view.ExecuteScriptAsync(
                "schoolDesktopCalls.request('start',{threadId:'99'}).then(r=>window.reply='ok '+JSON.stringify(r),e=>window.reply='error '+e.message)"));
            // The leading quote in the pattern is the JSON quoting of the string result.
            Assert.Matches("^\"error .*404", await Poll(view, "window.reply", v => v != "null"));

            await await Ui.Run(() => view.ExecuteScriptAsync("document.getElementById('lang').click()"));
            // The script is only there to wait; the check reads the tray's config, which the
            // page's click changes.
            await Poll(view, "1", _ => config.DesktopLanguage == "en");
            Assert.Equal("en", config.DesktopLanguage);
            await await Ui.Run(() => view.ExecuteScriptAsync("document.getElementById('logout').click()"));
            await Poll(view, "1", _ => config.AuthToken == "");
            Assert.Equal("", config.AuthToken);

            // Both Visible and IsDisposed must be false: closing hides the main window but keeps
            // it.
            Assert.False(await Ui.Run(() => { window.Close(); return window.Visible || window.IsDisposed; }));
        }
        finally { await Ui.Run(() => { tray.Dispose(); return 0; }); }
    }
}
