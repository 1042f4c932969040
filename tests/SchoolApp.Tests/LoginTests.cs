/*
 * Drives the real LoginWindow through a WinForms timer that fires every 200 ms, finds the open
 * login form and acts only once its button can be selected. At step 0 it types the given username
 * and password and clicks. At step 1 it reads the error label, then either closes the form or
 * retries with "secret". The tests then check the returned token, the saved config and
 * credentials, and the message shown for an unreachable server.
 */
using System.Windows.Forms;

namespace SchoolApp.Tests;

public class LoginTests
{
    /// <summary>Runs the sign-in dialog on its own UI thread, typing into it once it shows.</summary>
    private static (string? Token, string Error) SignIn(AppConfig config, string username, string password, bool retryWithSecret = false)
    {
        var error = ""; var step = 0;
        // Created through Ui.Run so its Tick fires on the UI thread that shows the dialog.
        var timer = Ui.Run(() => new System.Windows.Forms.Timer { Interval = 200, Enabled = true }).Result;
        timer.Tick += (_, _) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is LoginWindow);
            var button = form == null ? null : Wait.All(form).OfType<CallActionButton>().Single();
            // Skips the tick until the form is open and its button is visible and enabled, so no
            // click is sent while a sign-in is still running.
            if (button is not { CanSelect: true }) return;
            var boxes = Wait.All(form!).OfType<TextBox>().ToList();
            // The error label is the single label with this exact foreground color; Single throws
            // if there are none or several.
            if (step == 1) { error = Wait.All(form!).OfType<Label>().Single(l => l.ForeColor == System.Drawing.Color.FromArgb(242, 111, 116)).Text; if (!retryWithSecret) { form!.Close(); return; } boxes[1].Text = "secret"; }
            else { boxes[0].Text = username; boxes[1].Text = password; }
            // The step is advanced before the click, so the next enabled tick handles the result
            // of this attempt.
            step++;
            button.PerformClick();
        };
        var token = Ui.Run(() => LoginWindow.ShowLogin(config));
        // Waits at most 30 s for the dialog to finish before reading its result.
        Assert.True(token.Wait(TimeSpan.FromSeconds(30)));
        Ui.Run(() => { timer.Dispose(); return 0; }).Wait();
        return (token.Result, error);
    }

    [Fact]
    public void SignInSavesTokensAndRemembersTheCredentials()
    {
        var access = Jwt.Make(new { user_id = 42, exp = Jwt.In(TimeSpan.FromMinutes(5)) });
        // The stub accepts only a body that contains "secret". The first attempt with "wrong"
        // fails and shows the error, and the retry then succeeds.
        using var server = new LocalHttp((_, body) => body.Contains("\"secret\"") ? (200, $"{{\"access\":\"{access}\",\"refresh\":\"r1\"}}") : (401, "{}"));
        var config = new AppConfig { ApiBaseUrl = server.Url };
        var (token, error) = SignIn(config, "ali", "wrong", retryWithSecret: true);
        // Maps the localized word to "Wrong", so the check passes whichever language the error is
        // shown in.
        Assert.Contains("Wrong", error.Replace("noto‘g‘ri", "Wrong"));
        Assert.Equal(access, token);
        // AppConfig.Load reads the saved config back, which shows that RememberMe was stored and
        // not only set in memory.
        Assert.Equal(("r1", "42", true), (config.RefreshToken, config.UserId, AppConfig.Load().RememberMe));
        Assert.Equal(("ali", "secret"), CredentialManager.LoadCredentials(server.Url));
        CredentialManager.DeleteCredentials();
    }

    [Fact]
    public void AnUnreachableServerIsSaidAndNothingIsSaved()
    {
        // English is forced so the message prefix below can be matched.
        var config = new AppConfig { ApiBaseUrl = "http://127.0.0.1:1", DesktopLanguage = "en" };
        var (token, error) = SignIn(config, "ali", "secret");
        Assert.Null(token);
        Assert.StartsWith("Could not reach the server", error);
        // A failed sign-in leaves no token in the config.
        Assert.Null(config.AuthToken);
    }
}
