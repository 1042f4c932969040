using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Channels;

namespace SchoolApp;

// Members of newer .NET that the files use and that neither net48 nor the Polyfill package has, and
// a Mutex that a second launch sees under Mono too (the program targets net48 and also runs on Mono).
// Each does the real work on .NET Framework and on Mono.
internal static class Polyfills
{
    extension(Environment)
    {
        /// <summary>Milliseconds of a monotonic clock, as Environment.TickCount64 on .NET 5+.</summary>
        public static long TickCount64 => Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000);
    }

    extension(nint)
    {
        public static nint Zero => 0;
    }

    extension(Task task)
    {
        public bool IsCompletedSuccessfully => task.Status == TaskStatus.RanToCompletion;
    }

    /// <summary>The items of the channel as they arrive, until it is completed.</summary>
    public static async IAsyncEnumerable<T> ReadAllAsync<T>(this ChannelReader<T> reader, [EnumeratorCancellation] CancellationToken cancellation = default)
    {
        while (await reader.WaitToReadAsync(cancellation).ConfigureAwait(false))
            while (reader.TryRead(out var item)) yield return item;
    }

    extension(HashAlgorithm algorithm)
    {
        public async Task<byte[]> ComputeHashAsync(Stream stream, CancellationToken cancellation = default)
        {
            var buffer = new byte[81920];
            int read;
            while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, cancellation).ConfigureAwait(false)) > 0)
                algorithm.TransformBlock(buffer, 0, read, null, 0);
            algorithm.TransformFinalBlock(buffer, 0, 0);
            return algorithm.Hash;
        }
    }

    extension(Marshal)
    {
        public static int QueryInterface(IntPtr pointer, in Guid iid, out IntPtr result)
        {
            var id = iid;
            return Marshal.QueryInterface(pointer, ref id, out result);
        }
    }

    extension(Application)
    {
        /// <summary>Sets the process DPI awareness on Windows 10 1703+; elsewhere there is nothing to set.</summary>
        public static bool SetHighDpiMode(HighDpiMode mode)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
            // -4 is DPI_AWARENESS_CONTEXT_PER_MONITOR_AWARE_V2.
            try { return SetProcessDpiAwarenessContext(-4); }
            catch (EntryPointNotFoundException) { return false; }
        }
    }

    /// <summary>
    /// The display's DPI, for the controls' bare <c>DeviceDpi</c> where WinForms lacks it (Mono); where
    /// Control.DeviceDpi exists, the control's own member is found first.
    /// </summary>
    public static int DeviceDpi
    {
        get
        {
            using var graphics = Graphics.FromHwnd(IntPtr.Zero);
            return (int)Math.Round(graphics.DpiX);
        }
    }

    [DllImport("user32.dll")]
    private static extern bool SetProcessDpiAwarenessContext(nint context);
}

internal enum HighDpiMode { PerMonitorV2 }

internal readonly struct DateOnly
{
    private readonly DateTime _date;
    private DateOnly(DateTime date) => _date = date.Date;

    public static bool TryParseExact(string? text, string format, out DateOnly result)
    {
        var parsed = DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date);
        result = new DateOnly(date);
        return parsed;
    }
}

/// <summary>Ticks at a fixed period; each WaitForNextTickAsync waits for the next tick.</summary>
internal sealed class PeriodicTimer : IDisposable
{
    private readonly TimeSpan _period;
    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private readonly CancellationTokenSource _disposed = new();
    private long _ticks;

    public PeriodicTimer(TimeSpan period) => _period = period;

    public async ValueTask<bool> WaitForNextTickAsync(CancellationToken cancellation = default)
    {
        if (_disposed.IsCancellationRequested) return false;
        using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellation, _disposed.Token);
        var due = TimeSpan.FromTicks(_period.Ticks * ++_ticks) - _clock.Elapsed;
        try
        {
            if (due > TimeSpan.Zero) await Task.Delay(due, linked.Token).ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (!cancellation.IsCancellationRequested)
        {
            return false;
        }
        return true;
    }

    public void Dispose() => _disposed.Cancel();
}

/// <summary>Loads a native library by path: dlopen on Mono's Unix hosts, LoadLibrary on Windows.</summary>
internal static class NativeLibrary
{
    public static IntPtr Load(string path)
    {
        var handle = Environment.OSVersion.Platform == PlatformID.Win32NT ? LoadLibrary(path) : dlopen(path, 2 | 256);
        if (handle == IntPtr.Zero) throw new DllNotFoundException($"Unable to load native library '{path}'.");
        return handle;
    }

    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibrary(string path);

    [DllImport("libdl.so.2")]
    private static extern IntPtr dlopen(string path, int flags);
}

/// <summary>
/// A named mutex that other processes of the user see. On .NET Framework it is the system's named
/// mutex; Mono's named mutex is seen only inside its own process, so there an exclusive lock on a
/// file in the temp folder stands for it, released when the process ends.
/// </summary>
internal sealed class Mutex : IDisposable
{
    private readonly System.Threading.Mutex? _mutex;
    private readonly int _file = -1;

    public Mutex(bool initiallyOwned, string name, out bool createdNew)
    {
        if (Type.GetType("Mono.Runtime") == null)
        {
            _mutex = new System.Threading.Mutex(initiallyOwned, name, out createdNew);
            return;
        }
        _file = open(Path.Combine(Path.GetTempPath(), $"{name}.{Environment.UserName}.lock"), 0x42, 0x180);
        createdNew = _file >= 0 && flock(_file, 2 | 4) == 0;
    }

    public void ReleaseMutex()
    {
        if (_mutex != null) _mutex.ReleaseMutex();
        else flock(_file, 8);
    }

    public void Dispose()
    {
        _mutex?.Dispose();
        if (_file >= 0) close(_file);
    }

    [DllImport("libc", SetLastError = true)]
    private static extern int open(string path, int flags, int mode);

    [DllImport("libc")]
    private static extern int flock(int file, int operation);

    [DllImport("libc")]
    private static extern int close(int file);
}
