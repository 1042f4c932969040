/*
 * Drives NativeCallEngine directly on a WinForms thread. Commands are serialized with
 * NativeCallService's JSON options, and the tests read the engine's "state" messages along with
 * counters exported by selvato_ffi for live handles, muted tracks and screen-share frames.
 * WithEngine gives each test a fresh engine, always sends leave afterwards and waits for the live
 * handle count to reach zero. A leaked handle therefore fails the test, and the next test starts
 * from a clean count.
 */
using System.Runtime.InteropServices;
using System.Text.Json;

namespace SchoolApp.Tests;

/// <summary>NativeCallEngine as NativeCallWindow creates it, on a WinForms thread, against stubs/selvato_ffi.</summary>
public class NativeCallEngineTests : IClassFixture<SchoolServer>
{
    private readonly SchoolServer _server;
    public NativeCallEngineTests(SchoolServer server) => _server = server;

    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_live_handles();
    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_muted_tracks();
    [DllImport("selvato_ffi")] private static extern ulong selvato_ffi_screen_share_frames();

    private static Task OnUiThread(Func<Task> body) => Ui.Run(body).Unwrap();

    /// <summary>
    /// Each command object is turned into a JsonElement, as the engine receives it.
    /// </summary>
    private static Task Send(NativeCallEngine engine, object command) =>
        engine.ExecuteAsync(JsonSerializer.SerializeToElement(command, NativeCallService.Json), IntPtr.Zero);

    /// <summary>
    /// The token carries sub and name claims, which the first test expects as the local
    /// participant's id and name.
    /// </summary>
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
        // Runs only after leave, so any handle left live here is a leak and the wait times out.
        await Wait.Until(() => selvato_ffi_live_handles() == 0);
    });

    /// <summary>
    /// The newest state message is the current one; Last throws if the engine sent none.
    /// </summary>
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
            // The library's muted-track count is 0 while transmitting and 1 otherwise, so the
            // engine's flag and the real track state are checked together.
            Assert.Equal(transmitting ? 0UL : 1UL, selvato_ffi_muted_tracks());
        }
        // With push-to-talk on and the key not pressed, the microphone track starts muted.
        Assert.Equal(1UL, selvato_ffi_muted_tracks());
        // Each mute or deafen below flips transmitting, and releasing the key at the end stops it
        // again.
        await Expect(new { type = "ptt", pressed = true }, true);
        await Expect(new { type = "mute" }, false);
        await Expect(new { type = "mute" }, true);
        await Expect(new { type = "deafen" }, false);
        await Expect(new { type = "deafen" }, true);
        await Expect(new { type = "ptt", pressed = false }, false);
    });

    [Fact]
    public Task AnotherEngineInTheRoomAppearsMutesAndLeaves() => WithEngine(async (engine, messages) =>
    {
        string bekzod = await _server.SignInAsync("student2"), aziza = await _server.SignInAsync("student");
        // The second user starts the room, so both engines join with tokens the server issued.
        JsonElement started = await _server.PostAsync(bekzod, "/api/calls/threads/1/start/");
        string room = started.GetProperty("room_id").GetString()!;
        Task Join(NativeCallEngine joining, JsonElement call) => Send(joining, new { type = "connect", url = call.GetProperty("url").GetString(), token = call.GetProperty("token").GetString(), preferences = new CallPreferences() });
        // Returns the first non-local participant in this engine's latest state, or null once
        // nobody else is left.
        JsonElement? Aziza() => State(messages).GetProperty("participants").EnumerateArray().Where(p => !p.GetProperty("local").GetBoolean()).Select(p => (JsonElement?)p).FirstOrDefault();
        await Join(engine, started);
        // A second engine in the same test; its leave sits in the finally below, so its handles
        // are freed before WithEngine counts them.
        var other = new NativeCallEngine(true);
        var herMessages = new List<JsonElement>();
        other.Message += herMessages.Add;
        try
        {
            await Join(other, await _server.PostAsync(aziza, $"/api/calls/rooms/{room}/answer/"));
            await Wait.Until(() => Aziza()?.GetProperty("name").GetString() == "Aziza Karimova");
            Assert.Contains(State(herMessages).GetProperty("participants").EnumerateArray(), p => p.GetProperty("name").GetString() == "Bekzod Tursunov");
            // Two switches: one of them unmutes her published microphone, whether or not the call started muted.
            for (var i = 0; i < 2; i++)
            {
                await Send(other, new { type = "mute" });
                bool sending = State(herMessages).GetProperty("transmitting").GetBoolean();
                // This engine must see the remote participant's muted flag as the opposite of what
                // she reports transmitting.
                await Wait.Until(() => Aziza()?.GetProperty("muted").GetBoolean() == !sending);
            }
            await Send(other, new { type = "leave" });
            // Leaving on the server as well keeps the room from running on into the next test.
            await _server.PostAsync(aziza, $"/api/calls/rooms/{room}/leave/");
            await Wait.Until(() => Aziza() == null);
        }
        finally { await Send(other, new { type = "leave" }); }
    });

    [Fact]
    public Task TheMicrophonesFramesReachTheEngineWhileTransmittingAndStopWhenMuted() => WithEngine(async (engine, messages) =>
    {
        // The engine stand-in reports the local participant speaking while loud frames arrive.
        bool Speaking() => State(messages).GetProperty("speaking").GetBoolean();
        await Connect(engine);
        // Connected and unmuted, the engine must report the local participant speaking.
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
        // Frames are counted inside the library, so a count above zero shows the screen's frames
        // were actually captured.
        await Wait.Until(() => selvato_ffi_screen_share_frames() > 0);
    });

    [Fact]
    public Task AFailedConnectIsReportedFatal() => WithEngine(async (engine, messages) =>
    {
        // An http URL makes the connect throw, and the engine also sends an error message marked
        // fatal that mentions the URL.
        await Assert.ThrowsAsync<InvalidOperationException>(() => Connect(engine, "http://127.0.0.1:1"));
        JsonElement error = messages.Last(m => m.GetProperty("type").GetString() == "error");
        Assert.True(error.GetProperty("fatal").GetBoolean());
        Assert.Contains("URL", error.GetProperty("message").GetString());
    });

    [Fact]
    public Task LeaveDisposesEveryHandleTheStandInHandedOut() => WithEngine(async (engine, messages) =>
    {
        await Connect(engine);
        // WithEngine's final wait then proves leave released every one of these handles.
        Assert.True(selvato_ffi_live_handles() >= 4); // room, local participant, audio source, track, publication
        // WithEngine leaves and waits until no handle is left.
    });
}
