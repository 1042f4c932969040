/*
 * Checks what the client keeps on disk: the config file, call preferences, remembered credentials
 * and the per-account wallpaper cache. These tests write to the real per-user locations and remove
 * what they wrote.
 */
namespace SchoolApp.Tests;

public class StorageTests
{
    /// <summary>
    /// The smallest snapshot these tests treat as valid: one day holding one cell, with one
    /// assigned homework that has an id.
    /// </summary>
    internal const string Snapshot = """{"generated_at":"2026-12-14T08:00:00Z","periods":[],"days":[{"date":"2026-12-14","cells":[{"assigned":[{"id":1}],"due":[]}]}]}""";

    [Fact]
    public void AppConfigRoundTripsAndSurvivesACorruptFile()
    {
        var config = new AppConfig { AuthToken = "a", DesktopLanguage = "en", Call = { InputVolume = 150, CameraDevice = "cam" } };
        config.Save();
        var loaded = AppConfig.Load();
        Assert.Equal(("a", "en", 150, "cam"), (loaded.AuthToken, loaded.DesktopLanguage, loaded.Call.InputVolume, loaded.Call.CameraDevice));
        // A file that is not valid JSON must load as a fresh config instead of throwing.
        File.WriteAllText(AppConfig.FilePath, "{broken");
        Assert.Null(AppConfig.Load().AuthToken);
        File.Delete(AppConfig.FilePath);
    }

    [Fact]
    public void CallPreferencesNormalizeClampsVolumesAndFillsBlankDevices()
    {
        // 250 is clamped to the top of the 0 to 200 range and -5 to 0. Empty or null devices
        // become default, a device that is set is kept, and a zero key becomes Space.
        var preferences = new CallPreferences { InputVolume = 250, OutputVolume = -5, InputDevice = "", CameraDevice = null!, OutputDevice = "usb", PushToTalkKey = 0 };
        preferences.Normalize();
        Assert.Equal((200, 0, "default", "default", "usb", (int)System.Windows.Forms.Keys.Space),
            (preferences.InputVolume, preferences.OutputVolume, preferences.InputDevice, preferences.CameraDevice, preferences.OutputDevice, preferences.PushToTalkKey));
    }

    [Fact]
    public void CredentialsRoundTripOnlyForTheSameApi()
    {
        CredentialManager.SaveCredentials("ali", "secret", "http://127.0.0.1:5080/");
        // The lookup matches the saved API address regardless of letter case and a trailing slash.
        Assert.Equal(("ali", "secret"), CredentialManager.LoadCredentials("HTTP://127.0.0.1:5080"));
        Assert.Equal((null, null), CredentialManager.LoadCredentials("http://other.example"));
        CredentialManager.DeleteCredentials();
        Assert.False(CredentialManager.HasSavedCredentials());
    }

    [Fact]
    public void WallpaperSnapshotsAreValidatedBeforeTheyAreKept()
    {
        Assert.True(WallpaperCache.Valid(Snapshot));
        // A day date written day-first with dots instead of year-first must be rejected, as must a
        // homework item without an id and a top-level array.
        Assert.False(WallpaperCache.Valid(Snapshot.Replace("2026-12-14\",\"cells", "14.12.2026\",\"cells")));
        Assert.False(WallpaperCache.Valid(Snapshot.Replace("{\"id\":1}", "{\"title\":\"x\"}")));
        Assert.False(WallpaperCache.Valid("[]"));
    }

    [Fact]
    public void WallpaperCacheIsEncryptedPerAccount()
    {
        var config = new AppConfig { ApiBaseUrl = "http://127.0.0.1:5080", AuthToken = Jwt.Make(new { user_id = 1 }) };
        var key = WallpaperCache.AccountKey(config);
        config.AuthToken = Jwt.Make(new { user_id = 2 });
        var other = WallpaperCache.AccountKey(config);
        // The key depends on the user id in the token, so two accounts on one API get different
        // keys.
        Assert.NotEqual(key, other);
        Assert.True(WallpaperCache.Save(key, Snapshot));
        Assert.Equal(Snapshot, WallpaperCache.Load(key));
        Assert.Null(WallpaperCache.Load(other));
        // The stored file must not contain the snapshot's plain text.
        Assert.DoesNotContain("generated_at", File.ReadAllText(Directory.GetFiles(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "WallpaperCache"), key + ".dat")[0]));
        WallpaperCache.Delete(key);
        Assert.Null(WallpaperCache.Load(key));
        Assert.Equal("", WallpaperCache.AccountKey(new AppConfig()));
    }
}
