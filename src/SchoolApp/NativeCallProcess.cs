using System.IO.Pipes;
using System.Text;
using System.Text.Json;

namespace SchoolApp;

/// <summary>
/// The call worker's whole life (<c>--native-call-worker pipe</c>): one call window with its engine,
/// driven by the main process over the pipe, until the call ends or the main process goes away.
/// </summary>
internal static class NativeCallProcess
{
    internal static void RunWorker(string pipeName)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        using var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
        pipe.Connect(10000);
        var reader = new StreamReader(pipe, Encoding.UTF8);
        var writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true };
        void Send(object message)
        {
            lock (writer)
            {
                try { writer.WriteLine(JsonSerializer.Serialize(message, NativeCallService.Json)); }
                catch (Exception ex) when (ex is IOException or ObjectDisposedException) { }
            }
        }

        using var first = JsonDocument.Parse(reader.ReadLine() ?? throw new IOException("The main process closed the pipe."));
        var connect = first.RootElement.Clone();
        var window = new NativeCallWindow(AppConfig.Load(), connect.GetProperty("name").GetString() ?? "", connect.GetProperty("background").GetBoolean());
        window.EngineMessage += message => Send(message);
        window.LeaveRequested += () => Send(new { type = "leave" });
        // Saved settings reach the engine here and the main process's AppConfig there.
        window.PreferencesChanged += preferences =>
        {
            Send(new { type = "preferences", preferences });
            _ = window.SendAsync(new { type = "preferences", preferences });
        };
        // Commands are read once the window has a handle to post them to.
        window.Load += async (_, _) =>
        {
            _ = Task.Run(async () =>
            {
                try
                {
                    string? line;
                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        var message = JsonDocument.Parse(line).RootElement.Clone();
                        window.BeginInvoke(new Action(async () =>
                        {
                            var type = message.GetProperty("type").GetString() ?? "";
                            if (type == "open") window.Open();
                            else if (type != "leave") window.Command(type);
                            else
                            {
                                try { await window.SendAsync(message); } catch (Exception) { }
                                window.Finish();
                            }
                        }));
                    }
                }
                catch (Exception ex) when (ex is IOException or ObjectDisposedException) { }
                // The main process has gone away or closed the pipe: the call ends with it.
                try { window.BeginInvoke(new Action(window.Finish)); } catch (InvalidOperationException) { }
            });
            // A failed connect is already reported by the engine as a fatal error.
            try { await window.ConnectAsync(connect); }
            catch (Exception) { return; }
            if (connect.GetProperty("video").GetBoolean()) window.Command("camera");
        };
        Application.Run(window);
    }
}
