// Stand-in for NAudio.WinMM's WaveOutEvent and NAudio.Wasapi's WasapiOut: nothing is played aloud.
// Each reads its provider on its own thread at real-time pace and drops what it reads;
// PlaybackStopped comes when the provider ends or after Stop.
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.CoreAudioApi;

namespace NAudio.Wave;

public abstract class RealTimePlayer : IDisposable
{
    readonly int _period;
    IWaveProvider _source;
    int _run;

    private protected RealTimePlayer(int periodMilliseconds) => _period = periodMilliseconds;

    public PlaybackState PlaybackState { get; private set; }
    public event EventHandler<StoppedEventArgs> PlaybackStopped;

    public void Init(IWaveProvider waveProvider) => _source = waveProvider;

    public void Play()
    {
        if (PlaybackState == PlaybackState.Playing) return;
        PlaybackState = PlaybackState.Playing;
        int run = Interlocked.Increment(ref _run);
        new Thread(() => Consume(run)) { IsBackground = true, Name = GetType().Name }.Start();
    }

    public void Stop()
    {
        PlaybackState = PlaybackState.Stopped;
        Interlocked.Increment(ref _run);
    }

    public void Dispose() => Stop();

    void Consume(int run)
    {
        Exception error = null;
        try
        {
            var format = _source.WaveFormat;
            var buffer = new byte[format.ConvertLatencyToByteSize(_period)];
            var clock = Stopwatch.StartNew();
            long read = 0;
            while (Volatile.Read(ref _run) == run)
            {
                int count = _source.Read(buffer, 0, buffer.Length);
                if (count == 0) break;
                read += count;
                var wait = TimeSpan.FromSeconds((double)read / format.AverageBytesPerSecond) - clock.Elapsed;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
            }
        }
        catch (Exception exception) { error = exception; }
        if (Volatile.Read(ref _run) == run) PlaybackState = PlaybackState.Stopped;
        // PlaybackStopped is raised here on the reading thread, whereas NAudio posts it to the
        // SynchronizationContext that was current when the player was created, when there is one.
        PlaybackStopped?.Invoke(this, new StoppedEventArgs(error));
    }
}

public class WaveOutEvent() : RealTimePlayer(100);

/// <summary>
/// device, shareMode and useEventSync are ignored here, unlike NAudio's WasapiOut, which opens that
/// device in that mode; latency only sets how many milliseconds of audio each pass reads.
/// </summary>
public class WasapiOut(MMDevice device, AudioClientShareMode shareMode, bool useEventSync, int latency) : RealTimePlayer(latency);
