/*
 * Checks two DesktopSession rules on access tokens: when a token counts as due for renewal, and
 * which claim supplies the current user id.
 */
namespace SchoolApp.Tests;

public class SessionTests
{
    [Fact]
    public void NeedsRefreshWithinTwoMinutesOfExpiryOrWhenUnreadable()
    {
        // 90 seconds before expiry falls inside the two-minute margin and ten minutes falls
        // outside it; a token that cannot be read is treated as due.
        Assert.True(DesktopSession.NeedsRefresh(Jwt.Make(new { exp = Jwt.In(TimeSpan.FromSeconds(90)) })));
        Assert.False(DesktopSession.NeedsRefresh(Jwt.Make(new { exp = Jwt.In(TimeSpan.FromMinutes(10)) })));
        Assert.True(DesktopSession.NeedsRefresh("not-a-token"));
    }

    [Fact]
    public void CurrentUserIdPrefersUserIdThenSubThenTheSavedId()
    {
        var config = new AppConfig { UserId = "saved", AuthToken = Jwt.Make(new { user_id = 7, sub = "x" }) };
        Assert.Equal("7", DesktopSession.CurrentUserId(config));
        config.AuthToken = Jwt.Make(new { sub = "s9" });
        Assert.Equal("s9", DesktopSession.CurrentUserId(config));
        config.AuthToken = "garbage";
        Assert.Equal("saved", DesktopSession.CurrentUserId(config));
    }
}
