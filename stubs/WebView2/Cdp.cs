// Stand-in for the WebView2 SDK: starts headless Chromium and talks to it over the DevTools protocol.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.WebSockets;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core;

internal sealed class Cdp : IDisposable
{
    private static readonly JsonSerializerOptions Options = new() { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };
    private readonly Process _process;
    private readonly ClientWebSocket _socket = new();
    private readonly SemaphoreSlim _sendLock = new(1, 1);
    private readonly ConcurrentDictionary<int, TaskCompletionSource<JsonElement>> _pending = new();
    private int _nextId, _disposed;
    /// <summary>method, params, sessionId (null for browser-level events); raised on the reader thread.</summary>
    internal event Action<string, JsonElement, string?>? Event;

    private Cdp(Process process) => _process = process;

    internal static async Task<Cdp> LaunchAsync(string executable, string userDataFolder)
    {
        Directory.CreateDirectory(userDataFolder);
        // Chromium runs under a shell that ends it (SIGTERM, so the profile is saved) as soon as its stdin closes: on Dispose,
        // or when this process ends in any way.
        string flags = "--headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking " +
            $"--disable-component-update --disable-sync --remote-debugging-port=0 --user-data-dir=\"{userDataFolder}\" about:blank";
        // This needs /bin/sh and a Chromium executable; WebView2 itself runs on the Edge WebView2
        // Runtime instead.
        var start = new ProcessStartInfo("/bin/sh", $"""-c "\"$0\" \"$@\" & read _; kill $!; wait" "{executable}" {flags}""")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, RedirectStandardOutput = true };
        var process = new Process { StartInfo = start, EnableRaisingEvents = true };
        var endpoint = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        process.ErrorDataReceived += (_, e) => { if (e.Data?.StartsWith("DevTools listening on ") == true) endpoint.TrySetResult(e.Data.Substring(22)); };
        process.Exited += (_, _) => endpoint.TrySetException(new InvalidOperationException("Chromium exited before DevTools was ready."));
        process.Start();
        process.BeginErrorReadLine();
        process.BeginOutputReadLine();
        var cdp = new Cdp(process);
        try
        {
            if (await Task.WhenAny(endpoint.Task, Task.Delay(30_000)).ConfigureAwait(false) != endpoint.Task)
                throw new TimeoutException("Chromium did not open DevTools within 30 s.");
            await cdp._socket.ConnectAsync(new Uri(await endpoint.Task.ConfigureAwait(false)), CancellationToken.None).ConfigureAwait(false);
        }
        catch { cdp.Dispose(); throw; }
        _ = Task.Run(cdp.ReadLoopAsync);
        return cdp;
    }

    internal async Task<JsonElement> SendAsync(string method, object? parameters = null, string? sessionId = null)
    {
        int id = Interlocked.Increment(ref _nextId);
        var reply = new TaskCompletionSource<JsonElement>(TaskCreationOptions.RunContinuationsAsynchronously);
        _pending[id] = reply;
        byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(new { id, method, @params = parameters ?? new { }, sessionId }, Options);
        await _sendLock.WaitAsync().ConfigureAwait(false);
        try { await _socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).ConfigureAwait(false); }
        catch (Exception exception) { _pending.TryRemove(id, out _); throw new InvalidOperationException($"{method} failed: Chromium is not connected.", exception); }
        finally { _sendLock.Release(); }
        return await reply.Task.ConfigureAwait(false);
    }

    private async Task ReadLoopAsync()
    {
        var buffer = new byte[1 << 16];
        var message = new MemoryStream();
        try
        {
            while (true)
            {
                var received = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                if (received.MessageType == WebSocketMessageType.Close) break;
                message.Write(buffer, 0, received.Count);
                if (!received.EndOfMessage) continue;
                var root = JsonSerializer.Deserialize<JsonElement>(new ReadOnlySpan<byte>(message.GetBuffer(), 0, (int)message.Length));
                message.SetLength(0);
                if (root.TryGetProperty("id", out var id))
                {
                    if (!_pending.TryRemove(id.GetInt32(), out var reply)) continue;
                    if (root.TryGetProperty("error", out var error)) reply.TrySetException(new InvalidOperationException(error.GetProperty("message").GetString()));
                    else reply.TrySetResult(root.GetProperty("result"));
                }
                else
                {
                    try { Event?.Invoke(root.GetProperty("method").GetString()!, root.GetProperty("params"), root.TryGetProperty("sessionId", out var s) ? s.GetString() : null); }
                    catch (Exception exception) { Console.Error.WriteLine($"WebView2 stand-in: {exception}"); }
                }
            }
        }
        catch (Exception) { }
        foreach (var reply in _pending.Values) reply.TrySetException(new InvalidOperationException("Chromium closed the DevTools connection."));
    }

    /// <summary>Ends Chromium and waits up to 5 s for it to exit.</summary>
    public void Dispose()
    {
        if (Interlocked.Exchange(ref _disposed, 1) != 0) return;
        try { _process.StandardInput.Close(); if (!_process.WaitForExit(5000)) _process.Kill(); } catch (Exception exception) when (exception is IOException or InvalidOperationException) { }
        _socket.Dispose();
        _process.Dispose();
    }
}
