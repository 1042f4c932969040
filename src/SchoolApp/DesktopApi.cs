/*
 * Talks to the school server's HTTP API for the desktop client through one shared HttpClient with
 * a 15-second timeout. RefreshAsync trades the stored refresh token for a new access token and
 * saves the config. It falls back to DesktopSession's remembered sign-in when no refresh token
 * exists or the server answers 400 or 401. GetWallpaperAsync fetches the wallpaper with the bearer
 * token, refreshes once after a first 401 and retries, and reports other auth failures as
 * UnauthorizedAccessException.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace SchoolApp;
internal static class DesktopApi {
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(15) };
    /// <summary>
    /// Lets only one refresh run at a time, so concurrent callers don't each spend the same refresh
    /// token.
    /// </summary>
    private static readonly SemaphoreSlim RefreshLock = new(1, 1);
    internal static async Task<bool> RefreshAsync(
        AppConfig config,
        string previousToken,
        bool preserveTransportErrors = false,
        CancellationToken cancellation = default) {
        await RefreshLock.WaitAsync(cancellation);
        try {
            // If another caller replaced the token while this one waited, its result is reused
            // instead of refreshing again.
            if (config.AuthToken != previousToken) return !string.IsNullOrEmpty(config.AuthToken);
            string refresh = config.RefreshToken;
            if (string.IsNullOrWhiteSpace(refresh))
                return await DesktopSession.SignInRememberedAsync(config, cancellation);
            using StringContent body = new(JsonSerializer.Serialize(new { refresh }),
                Encoding.UTF8, "application/json");
            using HttpResponseMessage response = await Http.PostAsync(
                config.ApiBaseUrl.TrimEnd('/') + "/api/auth/refresh", body, cancellation);
            // The refresh token may have changed while the request was in flight; if so, this
            // response is stale and is ignored.
            if (config.RefreshToken != refresh) return false;
            if (!response.IsSuccessStatusCode) {
                if (response.StatusCode is HttpStatusCode.BadRequest or HttpStatusCode.Unauthorized)
                    return await DesktopSession.SignInRememberedAsync(config, cancellation);
                // With preserveTransportErrors set, other failures such as 500 throw to the
                // caller, while 403 still just returns false.
                if (preserveTransportErrors &&
                    response.StatusCode is not (HttpStatusCode.BadRequest or HttpStatusCode.Unauthorized
                        or HttpStatusCode.Forbidden))
                    response.EnsureSuccessStatusCode();
                return false;
            }
            using JsonDocument document = JsonDocument.Parse(await response.Content.ReadAsStringAsync(cancellation));
            if (config.RefreshToken != refresh) return false;
            config.AuthToken = document.RootElement.GetProperty("access").GetString() ?? "";
            config.UserId = DesktopSession.CurrentUserId(config);
            // The server may hand out a new refresh token; if it sends none, the old one is kept.
            if (document.RootElement.TryGetProperty("refresh", out JsonElement nextRefresh))
                config.RefreshToken = nextRefresh.GetString() ?? refresh;
            config.Save();
            return !string.IsNullOrEmpty(config.AuthToken);
        } catch (HttpRequestException) when (!preserveTransportErrors) {
            return false;
        } catch (TaskCanceledException) when (!preserveTransportErrors) {
            return false;
        } finally {
            RefreshLock.Release();
        }
    }

    internal static async Task<string> GetWallpaperAsync(
        AppConfig config, CancellationToken cancellation) {
        for (int attempt = 0; attempt < 2; attempt++) {
            string token = config.AuthToken;
            if (string.IsNullOrWhiteSpace(token)) throw new UnauthorizedAccessException();
            using HttpRequestMessage request = new(HttpMethod.Get,
                config.ApiBaseUrl.TrimEnd('/') + "/api/academics/wallpaper/");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            using HttpResponseMessage response = await Http.SendAsync(request, cancellation);
            if (response.StatusCode == HttpStatusCode.Unauthorized) {
                // Passing the token that failed lets RefreshAsync skip the refresh if another
                // caller has already renewed it.
                if (attempt == 0 && await RefreshAsync(config, token, true, cancellation)) continue;
                throw new UnauthorizedAccessException();
            }
            if (response.StatusCode == HttpStatusCode.Forbidden)
                throw new UnauthorizedAccessException();
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync(cancellation);
        }
        throw new UnauthorizedAccessException();
    }
}
