using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

internal static class DesktopSession
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(10) };

    /// <summary>
    /// Decodes the middle JWT segment as JSON without checking the signature; a token without a dot
    /// throws here.
    /// </summary>
    private static JsonDocument Payload(string token)
    {
        // The base64url characters are mapped back to standard base64. For example, a 22-character
        // segment gets two '=' to reach 24.
        var raw = token.Split('.')[1].Replace('-', '+').Replace('_', '/');
        // JWT segments are unpadded base64url; strict Base64 fails until '=' is restored.
        raw = raw.PadRight(raw.Length + (4 - raw.Length % 4) % 4, '=');
        return JsonDocument.Parse(Convert.FromBase64String(raw));
    }
    internal static bool NeedsRefresh(string token)
    {
        try
        {
            using var payload = Payload(token);
            // A token expiring within two minutes is already refreshed; an unreadable token also
            // counts as needing a refresh.
            return payload.RootElement.GetProperty("exp").GetInt64() <= DateTimeOffset.UtcNow.AddMinutes(2).ToUnixTimeSeconds();
        }
        catch { return true; }
    }
    internal static void SetUserId(AppConfig config)
    {
        using var payload = Payload(config.AuthToken);
        // Uses user_id when present and falls back to sub; a token with neither throws.
        config.UserId = payload.RootElement.TryGetProperty("user_id", out var id) ? id.ToString() : payload.RootElement.GetProperty("sub").ToString();
    }
    // The user id is read from the token first; the configured one is only a fallback.
    internal static string CurrentUserId(AppConfig config)
    {
        try
        {
            using var payload = Payload(config.AuthToken);
            return payload.RootElement.TryGetProperty("user_id", out var id) ? id.ToString() : payload.RootElement.GetProperty("sub").ToString();
        }
        catch { return config.UserId; }
    }
    // The saved credentials are replayed to rebuild a usable session.
    internal static async System.Threading.Tasks.Task<bool> SignInRememberedAsync(AppConfig config, System.Threading.CancellationToken cancellation = default)
    {
        if (!config.RememberMe)
            return false;

        var (username, password) = CredentialManager.LoadCredentials(config.ApiBaseUrl);
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            return false;

        var previousToken = config.AuthToken;
        using var body = new StringContent(
            JsonSerializer.Serialize(new { username, password }), Encoding.UTF8, "application/json");
        // Requests time out after ten seconds, from the client set up above.
        using var response = await Http.PostAsync(config.ApiBaseUrl.TrimEnd('/') + "/api/auth/login", body, cancellation);
        if (!response.IsSuccessStatusCode)
        {
            // 401 means the credential itself is rejected (changed password, disabled account) —
            // holding onto it would just replay a failing login. A transient 5xx keeps it instead.
            if (response.StatusCode is System.Net.HttpStatusCode.Unauthorized or System.Net.HttpStatusCode.Forbidden)
                CredentialManager.DeleteCredentials();
            // Any other failed status, such as 5xx, keeps the saved credentials for a later retry.
            return false;
        }
        // Sign-out between response and body read must beat the saved tokens.
        if (!(config.RememberMe && config.AuthToken == previousToken && CredentialManager.HasSavedCredentials()))
            return false;

        // Missing access or refresh fields throw; null values become empty strings, and an empty
        // access token returns false after saving.
        using var result = JsonDocument.Parse(await response.Content.ReadAsStringAsync(cancellation));
        config.AuthToken = result.RootElement.GetProperty("access").GetString() ?? "";
        config.RefreshToken = result.RootElement.GetProperty("refresh").GetString() ?? "";
        SetUserId(config);
        config.Save();
        return !string.IsNullOrEmpty(config.AuthToken);
    }
}
