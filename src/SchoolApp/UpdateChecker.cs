/*
 * Asks a server whether a newer Windows build exists, turns its JSON answer into an UpdateInfo,
 * shows that to the user, and on request streams the installer to the temp folder, checks its
 * SHA-256 against the server's value, starts it and closes the app. CheckForUpdateAsync returns
 * null for every failure as well as for "no update", so a non-null result is the only cue to go on
 * to ShowUpdateDialog and then DownloadAndInstallAsync. Every step appends a timestamped line to
 * one log file under local application data.
 */
using System.Diagnostics;
using System.Net.Http.Json;
using System.Windows.Forms;

namespace SchoolApp;

/// <summary>
/// Checks for updates and handles automatic download/install.
/// </summary>
public static class UpdateChecker
{
    /// <summary>
    /// One client serves both the version check and the download for the life of the process, so
    /// connections are reused instead of being opened for each call.
    /// </summary>
    private static readonly HttpClient _httpClient = new();
    private static readonly string LogPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp", "update.log");

    /// <summary>
    /// Checks if an update is available.
    /// </summary>
    public static async Task<UpdateInfo?> CheckForUpdateAsync(AppConfig config)
    {
        try
        {
            Log($"Checking for updates. Current version: {AppVersion.Current} (code: {AppVersion.CurrentCode})");

            // The body sends both the readable version and the numeric code, so the server can
            // compare either one.
            var content = new StringContent(
                System.Text.Json.JsonSerializer.Serialize(new
                {
                    platform = "windows",
                    version = AppVersion.Current,
                    version_code = AppVersion.CurrentCode
                }),
                System.Text.Encoding.UTF8,
                "application/json"
            );

            var response = await _httpClient.PostAsync(
                $"{config.ApiBaseUrl}/api/institution/app/version-check/",
                content
            );

            // Any non-2xx status ends the check with null, so the caller cannot tell a failed
            // check from having no update.
            if (!response.IsSuccessStatusCode)
            {
                Log($"Update check failed: {response.StatusCode}");
                return null;
            }

            var json = await response.Content.ReadAsStringAsync();
            Log($"Update check response: {json}");

            using var document = System.Text.Json.JsonDocument.Parse(json);
            var result = document.RootElement;

            // GetProperty throws KeyNotFoundException when a required field is missing; the catch
            // below turns that into null as well.
            if (!result.GetProperty("update_available").GetBoolean())
            {
                Log("No update available");
                return null;
            }

            // version, version_code and download_url are required inside latest_version, while
            // release_notes, file_size and checksum_sha256 are optional and fall back to empty
            // text or 0.
            var latestVersion = result.GetProperty("latest_version");
            var isMandatory = result.GetProperty("is_mandatory").GetBoolean();

            var updateInfo = new UpdateInfo
            {
                Version = latestVersion.GetProperty("version").GetString() ?? "",
                VersionCode = latestVersion.GetProperty("version_code").GetInt32(),
                DownloadUrl = latestVersion.GetProperty("download_url").GetString() ?? "",
                ReleaseNotes = latestVersion.TryGetProperty("release_notes", out var notes)
                    ? notes.GetString() ?? "" : "",
                FileSize = latestVersion.TryGetProperty("file_size", out var size)
                    ? size.GetInt64() : 0,
                Checksum = latestVersion.TryGetProperty("checksum_sha256", out var checksum)
                    ? checksum.GetString() ?? "" : "",
                IsMandatory = isMandatory
            };

            Log($"Update available: {updateInfo.Version} (mandatory: {isMandatory})");
            return updateInfo;
        }
        catch (Exception ex)
        {
            Log($"Update check error: {ex.Message}");
            // Check failures are passed on with "warning", whereas download and install failures
            // below use "error".
            ErrorReporter.ReportException(ex, "UpdateChecker", "CheckForUpdate", "warning", null);
            return null;
        }
    }

    /// <summary>
    /// Downloads and launches the update installer.
    /// </summary>
    public static async Task<bool> DownloadAndInstallAsync(UpdateInfo update, IProgress<int>? progress = null)
    {
        try
        {
            Log($"Starting download from: {update.DownloadUrl}");

            // Download to temp folder
            var tempPath = Path.Combine(Path.GetTempPath(), "SchoolAppUpdate");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);

            // The file name carries the version, so downloads of different versions never collide,
            // while downloading the same version again overwrites the file through
            // FileMode.Create.
            var installerPath = Path.Combine(tempPath, $"StudyTrailSetup_{update.Version}.exe");

            // Download the installer
            using var response = await _httpClient.GetAsync(update.DownloadUrl, HttpCompletionOption.ResponseHeadersRead);
            // Because of ResponseHeadersRead the call returns once headers arrive and the body is
            // streamed below; a non-success status throws here and ends in the catch as a failed
            // install.
            response.EnsureSuccessStatusCode();

            // Content-Length takes priority over the server's file_size; if both are missing or 0,
            // no progress is reported at all.
            var totalBytes = response.Content.Headers.ContentLength ?? update.FileSize;
            using var contentStream = await response.Content.ReadAsStreamAsync();
            using var fileStream = new FileStream(installerPath, FileMode.Create, FileAccess.Write, FileShare.None);

            var buffer = new byte[8192];
            long bytesRead = 0;
            int read;

            while ((read = await contentStream.ReadAsync(buffer)) > 0)
            {
                await fileStream.WriteAsync(buffer.AsMemory(0, read));
                bytesRead += read;

                if (totalBytes > 0)
                {
                    // The product is computed in long before the cast, e.g. 3,000,000 of
                    // 12,000,000 bytes gives 300,000,000 / 12,000,000 = 25; a body longer than the
                    // expected size can push the value past 100.
                    var percent = (int)((bytesRead * 100) / totalBytes);
                    progress?.Report(percent);
                }
            }

            Log($"Download complete: {bytesRead} bytes");
            // The writer was opened with FileShare.None, so it must be closed before
            // ComputeSha256Async reopens the file for reading.
            fileStream.Close();

            // An update without a checksum is not run.
            Log("Verifying checksum...");
            var actualChecksum = await ComputeSha256Async(installerPath);
            // Case is ignored since ComputeSha256Async yields lowercase hex; an empty expected
            // checksum is handled exactly like a mismatch and the file is deleted.
            if (string.IsNullOrEmpty(update.Checksum) || !string.Equals(actualChecksum, update.Checksum, StringComparison.OrdinalIgnoreCase))
            {
                Log($"Checksum mismatch! Expected: {update.Checksum}, Got: {actualChecksum}");
                File.Delete(installerPath);
                return false;
            }
            Log("Checksum verified");

            // Launch installer silently
            Log("Launching installer...");
            // With UseShellExecute the OS starts the .exe directly, and "/SILENT" is handed to it
            // as its command line.
            var processInfo = new ProcessStartInfo
            {
                FileName = installerPath,
                UseShellExecute = true,
                Arguments = "/SILENT"
            };

            Process.Start(processInfo);

            // Wait a moment then exit
            await Task.Delay(1000);
            // The one-second delay lets the started process begin before Exit asks the message
            // loops to close; the method still returns true to its caller afterwards.
            Log("Exiting for update...");
            System.Windows.Forms.Application.Exit();

            return true;
        }
        catch (Exception ex)
        {
            Log($"Download/install error: {ex.Message}");
            ErrorReporter.ReportException(ex, "UpdateChecker", "DownloadAndInstall", "error", null);
            return false;
        }
    }

    /// <summary>
    /// Shows the update available dialog.
    /// </summary>
    public static DialogResult ShowUpdateDialog(UpdateInfo update, string language = "en")
    {
        // Any value other than exactly "en" selects the Uzbek texts.
        var isUzbek = language != "en";

        var message = isUzbek
            ? $"StudyTrail uchun yangi versiya mavjud!\n\n" +
              $"Joriy versiya: {AppVersion.Current}\n" +
              $"Yangi versiya: {update.Version}\n\n"
            : $"A new version of StudyTrail is available!\n\n" +
              $"Current version: {AppVersion.Current}\n" +
              $"New version: {update.Version}\n\n";

        if (!string.IsNullOrEmpty(update.ReleaseNotes))
        {
            message += isUzbek ? "Yangiliklar:\n" : "What's new:\n";
            message += update.ReleaseNotes + "\n\n";
        }

        // Size is shown in MB with one decimal, e.g. 15,728,640 / 1024 / 1024 = 15.0 MB; the line
        // is left out when the size is unknown (0).
        if (update.FileSize > 0)
        {
            message += isUzbek
                ? $"Yuklama hajmi: {update.FileSize / 1024.0 / 1024.0:F1} MB\n\n"
                : $"Download size: {update.FileSize / 1024.0 / 1024.0:F1} MB\n\n";
        }

        message += isUzbek ? "Hozir yangilaysizmi?" : "Would you like to update now?";

        // A mandatory update offers only OK, so the user gets no No choice; enforcing the update
        // is up to how the caller treats the result.
        var buttons = update.IsMandatory
            ? MessageBoxButtons.OK
            : MessageBoxButtons.YesNo;

        var icon = update.IsMandatory
            ? MessageBoxIcon.Warning
            : MessageBoxIcon.Information;

        return MessageBox.Show(
            message,
            isUzbek ? "Yangilanish mavjud" : "Update Available",
            buttons,
            icon
        );
    }

    private static async Task<string> ComputeSha256Async(string filePath)
    {
        using var sha256 = System.Security.Cryptography.SHA256.Create();
        using var stream = File.OpenRead(filePath);
        var hash = await sha256.ComputeHashAsync(stream);
        // BitConverter gives dash-separated uppercase pairs; removing the dashes and lowering
        // yields 64 lowercase hex characters.
        return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
    }

    private static void Log(string message)
    {
        try
        {
            var dir = Path.GetDirectoryName(LogPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            var line = $"[{timestamp}] {message}{Environment.NewLine}";
            File.AppendAllText(LogPath, line);
        }
        catch { }
    }
}

/// <summary>
/// Information about an available update.
/// </summary>
public class UpdateInfo
{
    public string Version { get; set; } = "";
    public int VersionCode { get; set; }
    public string DownloadUrl { get; set; } = "";
    public string ReleaseNotes { get; set; } = "";
    /// <summary>
    /// Size in bytes as reported by the server; 0 means unknown.
    /// </summary>
    public long FileSize { get; set; }
    /// <summary>
    /// Expected SHA-256 in hex of either case; empty means none was sent, and then installation is
    /// refused.
    /// </summary>
    public string Checksum { get; set; } = "";
    public bool IsMandatory { get; set; }
}
