/*
 * Tests DesktopApi.RefreshAsync against a LocalHttp stub that answers by request path. A refused
 * refresh makes it sign in again with the credentials stored in CredentialManager. A refresh whose
 * config changed while the request was in flight returns false and keeps the newer value.
 */
namespace SchoolApp.Tests;

public class DesktopApiTests
{
    [Fact]
    public async Task ARejectedRefreshFallsBackToTheRememberedLogin()
    {
        var access = Jwt.Make(new { user_id = 5 });
        // Only the refresh path is refused; every other path, the login among them, returns a new
        // access token and refresh token.
        using var server = new LocalHttp((path, _) => path == "/api/auth/refresh" ? (401, "{}") : (200, $"{{\"access\":\"{access}\",\"refresh\":\"r2\"}}"));
        CredentialManager.SaveCredentials("ali", "secret", server.Url);
        var config = new AppConfig { ApiBaseUrl = server.Url, AuthToken = "old", RefreshToken = "r1", RememberMe = true };
        Assert.True(await DesktopApi.RefreshAsync(config, "old"));
        // The user id "5" comes from the user_id claim inside the new access token.
        Assert.Equal((access, "r2", "5"), (config.AuthToken, config.RefreshToken, config.UserId));
        Assert.Contains(server.Requests, r => r.Path == "/api/auth/login" && r.Body.Contains("\"ali\""));
        // The credential store lives outside the test, so the saved login is removed again.
        CredentialManager.DeleteCredentials();
    }

    [Fact]
    public async Task ARefreshSupersededWhileInFlightLeavesTheNewerTokens()
    {
        AppConfig? config = null;
        // The handler itself overwrites the config's refresh token during the request. config is
        // still null when the handler is built, but it is assigned before any request arrives.
        using var server = new LocalHttp((_, _) => { config!.RefreshToken = "newer"; return (200, "{\"access\":\"a2\",\"refresh\":\"r3\"}"); });
        config = new AppConfig { ApiBaseUrl = server.Url, AuthToken = "old", RefreshToken = "r1" };
        Assert.False(await DesktopApi.RefreshAsync(config, "old"));
        // The access token stays "old" and the refresh token stays "newer", so the late response's
        // a2 and r3 are both discarded.
        Assert.Equal(("old", "newer"), (config.AuthToken, config.RefreshToken));
    }
}
