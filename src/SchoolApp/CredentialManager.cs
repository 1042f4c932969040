/*
 * Keeps one username and password pair for the current Windows user, stored as DPAPI-encrypted
 * JSON in the local application data folder and tagged with the API base URL it belongs to. Saving
 * overwrites that single file. Loading decrypts and deserializes it, and returns the pair only
 * when the stored URL matches the requested one. Each step appends a timestamped line to a log
 * file in the same folder.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

/// <summary>
/// Saves username and password on this device using Windows DPAPI.
/// </summary>
public class CredentialManager
{
    private static readonly string CredentialPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp",
        "credentials.dat"
    );

    private static readonly string LogPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp",
        "credentials.log"
    );

    /// <summary>
    /// Creates the folder on demand. Any exception is discarded, so logging never interrupts the
    /// credential operation that called it.
    /// </summary>
    private static void Log(string message)
    {
        try
        {
            var dir = Path.GetDirectoryName(LogPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            
            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            File.AppendAllText(LogPath, $"[{timestamp}] {message}{Environment.NewLine}");
        }
        catch
        {
            // Silently fail - logging is optional
        }
    }

    /// <summary>
    /// Shape serialized to JSON before encryption; SavedAt is recorded in UTC.
    /// </summary>
    private class CredentialData
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string ApiBaseUrl { get; set; } = "https://api.learning-portal.example";
        public DateTime SavedAt { get; set; }
    }

    /// <summary>
    /// Trailing slashes are trimmed so the stored URL compares cleanly on load. Any failure is
    /// logged and rethrown, so callers see it.
    /// </summary>
    public static void SaveCredentials(string username, string password, string apiBaseUrl = "https://api.learning-portal.example")
    {
        try
        {
            Log("Saving credentials for user: " + username);
            var data = new CredentialData
            {
                Username = username,
                Password = password,
                ApiBaseUrl = apiBaseUrl.TrimEnd('/'),
                SavedAt = DateTime.UtcNow
            };

            var json = JsonSerializer.Serialize(data);
            var bytes = Encoding.UTF8.GetBytes(json);
            
            // Encrypt with DPAPI for the current Windows user
            var encrypted = ProtectedData.Protect(bytes, null, DataProtectionScope.CurrentUser);
            
            var dir = Path.GetDirectoryName(CredentialPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            
            // Replaces any earlier file; only one credential set exists at a time.
            File.WriteAllBytes(CredentialPath, encrypted);
            Log("Credentials saved successfully");
        }
        catch (Exception ex)
        {
            Log("Failed to save credentials: " + ex.Message);
            throw;
        }
    }

    /// <summary>
    /// Returns (null, null) for a missing file, undecryptable data, unreadable JSON or a different
    /// API URL; only a matching URL yields stored values.
    /// </summary>
    public static (string? username, string? password) LoadCredentials(string apiBaseUrl = "https://api.learning-portal.example")
    {
        try
        {
            if (!File.Exists(CredentialPath))
            {
                Log("No saved credentials found");
                return (null, null);
            }

            Log("Loading saved credentials...");
            var encrypted = File.ReadAllBytes(CredentialPath);
            
            // Decrypt with DPAPI
            var decrypted = ProtectedData.Unprotect(encrypted, null, DataProtectionScope.CurrentUser);
            var json = Encoding.UTF8.GetString(decrypted);
            var data = JsonSerializer.Deserialize<CredentialData>(json);
            
            // The comparison trims trailing slashes and ignores case, so a URL saved with a
            // trailing slash matches the same URL requested without one.
            if (data == null || !string.Equals(data.ApiBaseUrl, apiBaseUrl.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
            {
                Log("Failed to deserialize credentials");
                return (null, null);
            }
            
            Log("Credentials loaded for user: " + data.Username);
            return (data.Username, data.Password);
        }
        catch (CryptographicException ex)
        {
            // Data was encrypted by a different user or on a different machine
            Log("Failed to decrypt credentials (likely saved by different user): " + ex.Message);
            // Undecryptable data is deleted, so later calls to HasSavedCredentials and
            // LoadCredentials report nothing saved.
            DeleteCredentials();
            return (null, null);
        }
        catch (Exception ex)
        {
            Log("Failed to load credentials: " + ex.Message);
            return (null, null);
        }
    }

    /// <summary>
    /// Checks only that the file exists; a file that fails to decrypt or belongs to another URL
    /// still counts.
    /// </summary>
    public static bool HasSavedCredentials()
    {
        return File.Exists(CredentialPath);
    }

    /// <summary>
    /// A missing file is a no-op; delete failures are logged but not thrown.
    /// </summary>
    public static void DeleteCredentials()
    {
        try
        {
            if (File.Exists(CredentialPath))
            {
                File.Delete(CredentialPath);
                Log("Credentials deleted");
            }
        }
        catch (Exception ex)
        {
            Log("Failed to delete credentials: " + ex.Message);
        }
    }
}
