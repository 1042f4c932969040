using System.Runtime.InteropServices;
using System.Text.Json;

namespace SchoolApp.Tests;

/// <summary>NativeCallEngine as NativeCallWindow creates it, on a WinForms thread, against stubs/selvato_ffi.</summary>
public class NativeCallEngineTests
{
    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_live_handles();
    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_muted_tracks();
    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_screen_share_frames();

    private static Task OnUiThread(Func<Task> body) => Ui.Run(body).Unwrap();

    private static Task Send(NativeCallEngine engine, object command) =>
        engine.ExecuteAsync(JsonSerializer.SerializeToElement(command, NativeCallService.Json), IntPtr.Zero);

    private static Task Connect(NativeCallEngine engine, string url = "ws://127.0.0.1:7880", bool pushToTalk = false) =>
        Send(engine, new { type = "connect", url, token = Jwt.Make(new { sub = "u42", name = "Aziza Karimova" }), preferences = new CallPreferences { PushToTalk = pushToTalk } });

    /// <summary>Runs the body with a new engine and its messages, then leaves and waits until the stand-in holds no handle.</summary>
    private static Task WithEngine(Func<NativeCallEngine, List<JsonElement>, Task> body) => OnUiThread(async () =>
    {
        var engine = new NativeCallEngine(true);
        var messages = new List<JsonElement>();
        engine.Message += messages.Add;
        try { await body(engine, messages); }
        finally { await Send(engine, new { type = "leave" }); }
        await Wait.Until(() => selvato_ffi_live_handles() == 0);
    });

    private static JsonElement State(List<JsonElement> messages) => messages.Last(m => m.GetProperty("type").GetString() == "state");

    [Fact]
    public Task ConnectReachesConnectedWithTheLocalParticipantNamedFromTheToken() => WithEngine(async (engine, messages) =>
    {
        await Connect(engine);
        JsonElement state = State(messages);
        Assert.Equal("connected", state.GetProperty("connection").GetString());
        JsonElement me = Assert.Single(state.GetProperty("participants").EnumerateArray());
        Assert.Equal("u42", me.GetProperty("id").GetString());
        Assert.Equal("Aziza Karimova", me.GetProperty("name").GetString());
        Assert.True(me.GetProperty("local").GetBoolean());
    });

    [Fact]
    public Task MuteDeafenAndPushToTalkSetTransmittingAndTheTrackMute() => WithEngine(async (engine, messages) =>
    {
        await Connect(engine, pushToTalk: true);
        async Task Expect(object command, bool transmitting)
        {
            await Send(engine, command);
            Assert.Equal(transmitting, State(messages).GetProperty("transmitting").GetBoolean());
            Assert.Equal(transmitting ? 0UL : 1UL, selvato_ffi_muted_tracks());
        }
        Assert.Equal(1UL, selvato_ffi_muted_tracks());
        await Expect(new { type = "ptt", pressed = true }, true);
        await Expect(new { type = "mute" }, false);
        await Expect(new { type = "mute" }, true);
        await Expect(new { type = "deafen" }, false);
        await Expect(new { type = "deafen" }, true);
        await Expect(new { type = "ptt", pressed = false }, false);
    });

    [Fact]
    public Task TheMicrophonesFramesReachTheEngineWhileTransmittingAndStopWhenMuted() => WithEngine(async (engine, messages) =>
    {
        // The engine stand-in reports the local participant speaking while loud frames arrive.
        bool Speaking() => State(messages).GetProperty("speaking").GetBoolean();
        await Connect(engine);
        await Wait.Until(Speaking);
        await Send(engine, new { type = "mute" });
        await Wait.Until(() => !Speaking());
    });

    [Fact]
    public Task ShareScreenPublishesAScreenShareTrackThatTheScreensFramesReach() => WithEngine(async (engine, messages) =>
    {
        await Connect(engine);
        await Send(engine, new { type = "share" });
        Assert.True(State(messages).GetProperty("sharing").GetBoolean());
        await Wait.Until(() => selvato_ffi_screen_share_frames() > 0);
    });

    [Fact]
    public Task AFailedConnectIsReportedFatal() => WithEngine(async (engine, messages) =>
    {
        await Assert.ThrowsAsync<InvalidOperationException>(() => Connect(engine, "http://127.0.0.1:1"));
        JsonElement error = messages.Last(m => m.GetProperty("type").GetString() == "error");
        Assert.True(error.GetProperty("fatal").GetBoolean());
        Assert.Contains("URL", error.GetProperty("message").GetString());
    });

    [Fact]
    public Task LeaveDisposesEveryHandleTheStandInHandedOut() => WithEngine(async (engine, messages) =>
    {
        await Connect(engine);
        Assert.True(selvato_ffi_live_handles() >= 4); // room, local participant, audio source, track, publication
        // WithEngine leaves and waits until no handle is left.
    });
}
