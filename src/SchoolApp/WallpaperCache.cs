/*
 * Keeps one encrypted JSON document of days and cells per account on disk, named by a SHA-256 hex
 * of the server address and the account id. AccountKey derives that name, and Load, Save and
 * Delete ignore any key that is not 64 characters, so the empty key AccountKey returns on failure
 * turns caching off. Contents are encrypted with Windows DPAPI for the current user, using the key
 * as extra entropy, and both Load and Save accept only JSON that passes Valid.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

internal static class WallpaperCache
{
    /// <summary>
    /// Cap of 4 MiB, applied to the file size in Load and to the UTF-8 size of the JSON in Save.
    /// </summary>
    private const int MaxBytes = 4 * 1024 * 1024;

    internal static string AccountKey(AppConfig config)
    {
        if (string.IsNullOrWhiteSpace(config.AuthToken)) return "";
        var account = config.UserId;
        try
        {
            // A three-part token is read as a JWT whose middle part is base64url-decoded; its
            // user_id, or else sub, replaces UserId, and a JWT with neither gives no key. Tokens
            // of any other shape keep config.UserId.
            var parts = config.AuthToken.Split('.');
            if (parts.Length == 3)
            {
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                // Padding rounds the length up to a multiple of 4, e.g. a 10-character payload
                // gets two '=' to reach 12.
                using var doc = JsonDocument.Parse(Convert.FromBase64String(payload.PadRight((payload.Length + 3) / 4 * 4, '=')));
                if (doc.RootElement.TryGetProperty("user_id", out var id) ||
                    doc.RootElement.TryGetProperty("sub", out id)) account = id.ToString();
                else return "";
            }
        }
        catch (Exception ex) when (ex is FormatException or JsonException) { return ""; }
        if (string.IsNullOrWhiteSpace(account) || !Uri.TryCreate(config.ApiBaseUrl, UriKind.Absolute, out var server)) return "";
        // Server and account are joined by a newline before hashing, so one account id on two
        // servers gets two files; ToHexString yields 64 uppercase hex characters.
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(
            server.AbsoluteUri.TrimEnd('/') + "\n" + account)));
    }

    private static string FilePath(string key) => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp", "WallpaperCache", key + ".dat");

    internal static bool Valid(string json)
    {
        try
        {
            using var doc = JsonDocument.Parse(json);
            var root = doc.RootElement;
            if (!DateTimeOffset.TryParse(root.GetProperty("generated_at").GetString(), out _)
                || root.GetProperty("periods").ValueKind != JsonValueKind.Array) return false;
            foreach (var day in root.GetProperty("days").EnumerateArray())
            {
                if (!DateOnly.TryParseExact(day.GetProperty("date").GetString(), "yyyy-MM-dd", out _)) return false;
                foreach (var cell in day.GetProperty("cells").EnumerateArray())
                {
                    // Each item in a cell's assigned and due arrays must carry an integer id;
                    // GetInt32 throws otherwise, and the catch turns that into false.
                    foreach (var name in new[] { "assigned", "due" })
                        foreach (var item in cell.GetProperty(name).EnumerateArray()) item.GetProperty("id").GetInt32();
                }
            }
            return true;
        }
        catch (Exception ex) when (ex is JsonException or KeyNotFoundException or InvalidOperationException or FormatException) { return false; }
    }

    internal static string? Load(string key)
    {
        if (key.Length != 64) return null;
        try
        {
            var path = FilePath(key);
            if (!File.Exists(path) || new FileInfo(path).Length > MaxBytes) return null;
            // The key is also the DPAPI entropy, so a file copied under another account's key
            // fails to decrypt and counts as missing.
            var clear = ProtectedData.Unprotect(File.ReadAllBytes(path), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser);
            var json = Encoding.UTF8.GetString(clear);
            return Valid(json) ? json : null;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or CryptographicException) { return null; }
    }

    internal static bool Save(string key, string json)
    {
        if (key.Length != 64 || Encoding.UTF8.GetByteCount(json) > MaxBytes || !Valid(json)) return false;
        var path = FilePath(key);
        // Writing to a uniquely named temp file and then moving it means the target is never left
        // half-written; the finally removes the temp file if the move did not happen.
        var temp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            var encrypted = ProtectedData.Protect(Encoding.UTF8.GetBytes(json), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser);
            File.WriteAllBytes(temp, encrypted);
            File.Move(temp, path, overwrite: true);
            return true;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or CryptographicException) { return false; }
        finally { try { File.Delete(temp); } catch (IOException) { } catch (UnauthorizedAccessException) { } }
    }

    internal static void Delete(string key)
    {
        if (key.Length != 64) return;
        try { File.Delete(FilePath(key)); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
