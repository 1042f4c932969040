using System.Net;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

/// <summary>
/// The sign-in dialog. A successful sign-in saves the tokens, the user id and "remember me" in the
/// settings, and the credentials on this device when remembered.
/// </summary>
internal sealed class LoginWindow : Form
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(15) };
    private static readonly Color Canvas = Color.FromArgb(16, 22, 34);
    private static readonly Color Card = Color.FromArgb(35, 48, 68);
    private static readonly Color Muted = Color.FromArgb(146, 164, 188);
    private readonly AppConfig _config;
    private readonly TextBox _username = new() { BorderStyle = BorderStyle.FixedSingle, BackColor = Card, ForeColor = Color.White, Dock = DockStyle.Fill };
    private readonly TextBox _password = new() { BorderStyle = BorderStyle.FixedSingle, BackColor = Card, ForeColor = Color.White, Dock = DockStyle.Fill, UseSystemPasswordChar = true };
    private readonly CheckBox _remember = new() { Dock = DockStyle.Fill, Checked = true };
    private readonly Label _error = new() { Dock = DockStyle.Fill, ForeColor = Color.FromArgb(242, 111, 116) };
    private readonly CallActionButton _signIn = new() { Dock = DockStyle.Fill, Selected = true };
    private string? _token;

    private string T(string en, string uz) => _config.DesktopLanguage == "en" ? en : uz;

    private LoginWindow(AppConfig config)
    {
        _config = config;
        int S(int value) => value * DeviceDpi / 96;
        Text = T("Sign in to StudyTrail", "StudyTrail'ga kirish");
        AutoScaleDimensions = new SizeF(96F, 96F); AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(S(420), S(440)); StartPosition = FormStartPosition.CenterScreen;
        FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false; MinimizeBox = false;
        BackColor = Canvas; ForeColor = Color.FromArgb(234, 242, 252); Font = new Font("Segoe UI", 10F);
        try { Icon = new Icon(Path.Combine(AppContext.BaseDirectory, "Resources", "app.ico")); } catch { }
        HandleCreated += (_, _) => CallWindowChrome.Apply(this);

        var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(S(32), S(24), S(32), S(24)) };
        void Row(Control control, int height) { layout.RowStyles.Add(new RowStyle(SizeType.Absolute, S(height))); layout.Controls.Add(control); }
        Row(new Label { Text = "StudyTrail", Font = new Font("Segoe UI Semibold", 22F), Dock = DockStyle.Fill }, 52);
        Row(new Label { Text = T("Sign in with your school account.", "Maktab hisobingiz bilan kiring."), ForeColor = Muted, Dock = DockStyle.Fill }, 34);
        Row(new Label { Text = T("Username", "Foydalanuvchi nomi"), ForeColor = Muted, Dock = DockStyle.Fill, TextAlign = ContentAlignment.BottomLeft }, 26);
        Row(_username, 32);
        Row(new Label { Text = T("Password", "Parol"), ForeColor = Muted, Dock = DockStyle.Fill, TextAlign = ContentAlignment.BottomLeft }, 26);
        Row(_password, 32);
        _remember.Text = T("Remember me on this computer", "Ushbu kompyuterda eslab qolish");
        Row(_remember, 36);
        Row(_error, 44);
        _signIn.Text = T("Sign in", "Kirish");
        Row(_signIn, 46);
        layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        Controls.Add(layout);
        AcceptButton = _signIn;
        _signIn.Click += async (_, _) => await SignInAsync();
    }

    /// <summary>Shows the dialog; the new access token, or null when it was closed without signing in.</summary>
    internal static string? ShowLogin(AppConfig config)
    {
        using var window = new LoginWindow(config);
        window.ShowDialog();
        return window._token;
    }

    private async Task SignInAsync()
    {
        var username = _username.Text.Trim();
        var password = _password.Text;
        if (username.Length == 0 || password.Length == 0)
        {
            _error.Text = T("Enter your username and password.", "Foydalanuvchi nomi va parolni kiriting.");
            return;
        }
        _signIn.Enabled = false;
        _error.Text = "";
        try
        {
            using var body = new StringContent(JsonSerializer.Serialize(new { username, password }), Encoding.UTF8, "application/json");
            using var response = await Http.PostAsync(_config.ApiBaseUrl.TrimEnd('/') + "/api/auth/login", body);
            if (response.StatusCode is HttpStatusCode.Unauthorized or HttpStatusCode.BadRequest or HttpStatusCode.Forbidden)
            {
                _error.Text = T("Wrong username or password.", "Foydalanuvchi nomi yoki parol noto‘g‘ri.");
                return;
            }
            response.EnsureSuccessStatusCode();
            using var result = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
            _config.AuthToken = result.RootElement.GetProperty("access").GetString() ?? "";
            _config.RefreshToken = result.RootElement.GetProperty("refresh").GetString() ?? "";
            _config.RememberMe = _remember.Checked;
            DesktopSession.SetUserId(_config);
            _config.Save();
            if (_remember.Checked) CredentialManager.SaveCredentials(username, password, _config.ApiBaseUrl);
            else CredentialManager.DeleteCredentials();
            _token = _config.AuthToken;
            DialogResult = DialogResult.OK;
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException or KeyNotFoundException)
        {
            _error.Text = T("Could not reach the server. Check your connection and try again.", "Serverga ulanib bo‘lmadi. Internetni tekshirib, qayta urinib ko‘ring.");
        }
        finally
        {
            if (!IsDisposed) _signIn.Enabled = true;
        }
    }
}
