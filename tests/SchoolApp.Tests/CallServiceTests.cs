/*
 * Runs calls the way the tray does, against a server fixture shared by every test in the class.
 * StartAsync signs a user in, builds NativeCallService on the UI thread, collects each state it
 * raises into a locked list and starts a call. Until then polls that list for a matching state.
 * Workers counts call worker processes from /proc command lines, so each test that counts them
 * first waits for none to be left. One test drives a worker directly over a named pipe, and
 * another reads the bitmap a video surface shows.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO.Pipes;
using System.Text.Json;
using System.Windows.Forms;

namespace SchoolApp.Tests;

/// <summary>Calls as the tray runs them: NativeCallService, its worker process and stubs/server.</summary>
public class CallServiceTests : IClassFixture<SchoolServer>
{
    /// <summary>
    /// The fixture is shared across the class, so server rooms outlive a test; every test that
    /// starts or answers a room leaves it or has the server end it.
    /// </summary>
    private readonly SchoolServer _server;
    public CallServiceTests(SchoolServer server) => _server = server;

    private static async Task<JsonElement> Until(List<JsonElement> states, Func<JsonElement, bool> condition)
    {
        // Tries 300 times with 100 ms pauses, about 30 s in all, before throwing.
        for (var i = 0; i < 300; i++)
        {
            // Takes the same lock the StateChanged handler adds under. LastOrDefault yields a
            // default JsonElement, whose ValueKind is Undefined, when nothing matches, so only an
            // Object means a real state was found.
            lock (states) if (states.LastOrDefault(condition) is { ValueKind: JsonValueKind.Object } found) return found;
            await Task.Delay(100);
        }
        throw new TimeoutException("No such call state");
    }

    private async Task<(NativeCallService Service, List<JsonElement> States)> StartAsync(string user, string action, string id)
    {
        var config = new AppConfig { ApiBaseUrl = _server.Url, AuthToken = await _server.SignInAsync(user) };
        // The service is created through Ui.Run so it belongs to the UI thread, like the call that
        // starts it.
        var service = await Ui.Run(() => new NativeCallService(config));
        var states = new List<JsonElement>();
        // Null states are dropped, so every stored element can be read with GetProperty.
        service.StateChanged += state => { if (state is { } s) lock (states) states.Add(s); };
        // Ui.Run hands back a task of the task StartAsync returns. The outer await waits for the
        // call to run on the UI thread, and the inner one waits for the start to finish.
        await await Ui.Run(() => service.StartAsync(action, id, false, false));
        return (service, states);
    }

    [Fact]
    public async Task AStartedCallConnectsMutesAndLeavesWithItsWorker()
    {
        // Waits out workers from earlier tests, so the count of 1 below can only be this call's
        // worker.
        await Wait.Until(() => Workers() == 0);
        var (service, states) = await StartAsync("student", "start", "1");
        Assert.True(service.Active);
        Assert.Equal(1, Workers());
        var connected = await Until(states, s => s.GetProperty("connection").GetString() == "connected");
        // Only the local participant is in the room, so Single both checks the count and yields
        // it.
        var me = Assert.Single(connected.GetProperty("participants").EnumerateArray());
        Assert.Equal(("Aziza Karimova", true), (me.GetProperty("name").GetString(), me.GetProperty("local").GetBoolean()));
        service.Command("mute");
        await Until(states, s => s.GetProperty("muted").GetBoolean());
        await await Ui.Run(() => service.LeaveAsync(true));
        Assert.False(service.Active);
        await Wait.Until(() => Workers() == 0);
        // An empty room list for the same user shows that the leave reached the server, not only
        // the local worker.
        var rooms = await _server.GetAsync(await _server.SignInAsync("student"), "/api/calls/rooms/");
        Assert.Equal(0, rooms.GetArrayLength());
    }

    [Fact]
    public async Task TheWorkerEndsByItselfWithItsCallAndWhenTheMainProcessGoesAway()
    {
        await Wait.Until(() => Workers() == 0);
        var token = await _server.SignInAsync("student");
        // The room is started on the server directly, because this test plays the main process
        // itself.
        var room = await _server.PostAsync(token, "/api/calls/threads/1/start/");
        // The main process's end of the pipe as NativeCallService opens it, without its stop of a worker that stays.
        async Task<StreamWriter> Connected()
        {
            // A fresh Guid per call gives each worker its own pipe name, and the pipe allows one
            // instance only.
            var name = "SchoolApp_Call_" + Guid.NewGuid().ToString("N");
            var pipe = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            // Launches the app assembly in worker mode with the pipe name and disposes the Process
            // object at once. The worker is then seen only through Workers.
            Process.Start(new ProcessStartInfo(typeof(NativeCallService).Assembly.Location, $"--native-call-worker {name}") { UseShellExecute = false })!.Dispose();
            await pipe.WaitForConnectionAsync();
            var main = new StreamWriter(pipe) { AutoFlush = true };
            // Sends the same connect message the service sends, with background set and video off,
            // using the room's URL and token.
            main.WriteLine(JsonSerializer.Serialize(new { type = "connect", name = "", background = true, video = false, url = room.GetProperty("url").GetString(), token = room.GetProperty("token").GetString(), preferences = new CallPreferences() }, NativeCallService.Json));
            var reader = new StreamReader(pipe);
            // Reads lines until the worker reports a connected state; the writer is returned and
            // the reader is left open.
            while (!(await reader.ReadLineAsync())!.Contains("\"connected\"")) { }
            return main;
        }
        (await Connected()).WriteLine("{\"type\":\"leave\"}");
        (await Connected()).Dispose();
        // Both workers must exit by themselves for the count to reach zero.
        await Wait.Until(() => Workers() == 0);
        // Leaves the room on the server, so the next test cannot join a room that is still
        // running.
        await _server.PostAsync(token, $"/api/calls/rooms/{room.GetProperty("room_id").GetString()}/leave/");
    }

    [Fact]
    public async Task OnlyTheServersEndOfThisRoomEndsTheCall()
    {
        var other = await _server.SignInAsync("student2");
        // A second user starts the room, so the student answers an existing room by its id instead
        // of starting one.
        var room = (await _server.PostAsync(other, "/api/calls/threads/1/start/")).GetProperty("room_id").GetString()!;
        var (service, states) = await StartAsync("student", "answer", room);
        await Until(states, s => s.GetProperty("connection").GetString() == "connected");
        // An end event for another room id must be ignored.
        service.HandleRemoteEnd(new WebSocketMessage { Type = MessageType.CallEnded, Event = "call.ended", RoomId = "another" });
        // A participant leaving this room is not the end of the room either, so the call stays
        // active after both events.
        service.HandleRemoteEnd(new WebSocketMessage { Type = MessageType.CallEnded, Event = "call.participant_left", RoomId = room });
        Assert.True(service.Active);
        // The caller leaves, so the server ends the room (no room is left running for the next test's start to join).
        await _server.PostAsync(other, $"/api/calls/rooms/{room}/leave/");
        // Only call.ended carrying this room's id ends the call.
        service.HandleRemoteEnd(new WebSocketMessage { Type = MessageType.CallEnded, Event = "call.ended", RoomId = room });
        Assert.False(service.Active);
    }

    [Fact]
    public async Task TheCameraCommandBringsTheCamerasFramesToTheWindow()
    {
        // The window is created and shown on the UI thread with a default config, outside any
        // service or worker.
        var window = await Ui.Run(() => { var form = new NativeCallWindow(new AppConfig(), "Camera", false); form.Show(); return form; });
        try
        {
            await await Ui.Run(() => window.ConnectAsync(new { type = "connect", url = "ws://127.0.0.1:7880", token = Jwt.Make(new { sub = "1", name = "Aziza" }), preferences = new CallPreferences() }));
            await Ui.Run(() => { window.Command("camera"); return 0; });
            // The shown bitmap is reached only through the private _frame field, read by
            // reflection.
            var frame = typeof(NativeVideoSurface).GetField("_frame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!;
            // Blocks on Result from the test thread, while the lookup over all child controls runs
            // on the UI thread.
            Bitmap? Shown() => Ui.Run(() => Wait.All(window).OfType<NativeVideoSurface>().Select(v => (Bitmap?)frame.GetValue(v)).FirstOrDefault(b => b != null)).Result;
            await Wait.Until(() => Shown() != null);
            // The width comes from the frames the camera command produced.
            Assert.Equal(1280, Shown()!.Width);
        }
        finally { await Ui.Run(() => { window.Finish(); return 0; }); }
    }

    /// <summary>The call worker processes of this test run, from their command lines.</summary>
    private static int Workers() => Directory.GetDirectories("/proc").Count(process =>
    {
        // Requires both the worker flag and this run's base directory, so workers from other test
        // runs are not counted. Processes that exit or cannot be read while being scanned count as
        // none.
        try { var line = File.ReadAllText(Path.Combine(process, "cmdline")); return line.Contains("--native-call-worker") && line.Contains(AppContext.BaseDirectory); }
        catch (IOException) { return false; }
        catch (UnauthorizedAccessException) { return false; }
    });
}
