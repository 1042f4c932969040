using System.Text.Json;

namespace SchoolApp;

/// <summary>
/// The user's settings and session, kept as JSON in config.json under the per-user local
/// application data folder. The service addresses are settings, so a run can point them elsewhere.
/// </summary>
public class AppConfig
{
    internal static string FilePath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "config.json");
    private readonly object _saveGate = new();

    public string? AuthToken { get; set; }
    public string? RefreshToken { get; set; }
    public string UserId { get; set; } = "";
    public bool RememberMe { get; set; }
    public string ApiBaseUrl { get; set; } = "https://api.learning-portal.example";
    public string WebSocketUrl { get; set; } = "wss://api.learning-portal.example/ws/";
    public string WebAppUrl { get; set; } = "https://learning-portal.example";
    public string DesktopLanguage { get; set; } = "uz";
    public bool TimetableWallpaperEnabled { get; set; }
    public string WallpaperMonitor { get; set; } = "";
    public bool ChatNotificationsEnabled { get; set; } = true;
    public bool NotificationSoundEnabled { get; set; } = true;
    public CallPreferences Call { get; set; } = new();

    /// <summary>The saved settings; defaults when there is no file or it cannot be read.</summary>
    public static AppConfig Load()
    {
        AppConfig? config = null;
        try
        {
            if (File.Exists(FilePath)) config = JsonSerializer.Deserialize<AppConfig>(File.ReadAllText(FilePath));
        }
        catch (Exception) { }
        return config ?? new AppConfig();
    }

    public void Save()
    {
        lock (_saveGate)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            var temporary = FilePath + ".tmp";
            File.WriteAllText(temporary, JsonSerializer.Serialize(this, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(temporary, FilePath, true);
        }
    }
}

/// <summary>Devices, volumes and microphone options for calls; a device id of "default" follows the system.</summary>
public class CallPreferences
{
    public string InputDevice { get; set; } = "default";
    public string OutputDevice { get; set; } = "default";
    public string CameraDevice { get; set; } = "default";
    public int InputVolume { get; set; } = 100;
    public int OutputVolume { get; set; } = 100;
    public bool NoiseSuppression { get; set; } = true;
    public bool PushToTalk { get; set; }
    public int PushToTalkKey { get; set; } = (int)Keys.Space;

    /// <summary>Blank devices become "default", volumes are held to 0–200 percent, and a missing shortcut gets the default key.</summary>
    public void Normalize()
    {
        InputDevice = string.IsNullOrWhiteSpace(InputDevice) ? "default" : InputDevice;
        OutputDevice = string.IsNullOrWhiteSpace(OutputDevice) ? "default" : OutputDevice;
        CameraDevice = string.IsNullOrWhiteSpace(CameraDevice) ? "default" : CameraDevice;
        InputVolume = Math.Clamp(InputVolume, 0, 200);
        OutputVolume = Math.Clamp(OutputVolume, 0, 200);
        if (PushToTalkKey <= 0) PushToTalkKey = (int)Keys.Space;
    }
}

/// <summary>This build's version, as the update check and error reports send it.</summary>
internal static class AppVersion
{
    public static string Current => ErrorReporter.AppVersion;
    public static int CurrentCode => ErrorReporter.AppVersionCode;
}
