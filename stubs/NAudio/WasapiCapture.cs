// Stand-in for NAudio.Wasapi's WasapiCapture: every buffer period it raises DataAvailable with a
// generated 440 Hz tone in a shared-mode format Windows gives, 44.1 kHz float stereo, so the app's
// own channel mixing and resampling to 48 kHz run. StopRecording raises RecordingStopped.
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.Wave;

namespace NAudio.CoreAudioApi;

public class WasapiCapture : IDisposable
{
    const int Rate = 44100;
    readonly int _period;
    int _run;

    public WasapiCapture(MMDevice captureDevice, bool useEventSync, int audioBufferMillisecondsLength) => _period = audioBufferMillisecondsLength;

    public WaveFormat WaveFormat { get; } = new WaveFormatExtensible(Rate, 32, 2);
    public event EventHandler<WaveInEventArgs> DataAvailable;
    public event EventHandler<StoppedEventArgs> RecordingStopped;

    public void StartRecording()
    {
        int run = Interlocked.Increment(ref _run);
        new Thread(() => Record(run)) { IsBackground = true, Name = "Stand-in microphone" }.Start();
    }

    public void StopRecording() => Interlocked.Increment(ref _run);
    public void Dispose() => StopRecording();

    void Record(int run)
    {
        var clock = Stopwatch.StartNew();
        long sent = 0;
        while (Volatile.Read(ref _run) == run)
        {
            Thread.Sleep(_period);
            long due = clock.ElapsedTicks * Rate / Stopwatch.Frequency;
            var buffer = new byte[(due - sent) * 8];
            for (int i = 0; sent < due; sent++, i += 8)
            {
                var sample = BitConverter.GetBytes((float)(0.2 * Math.Sin(2 * Math.PI * 440 * sent / Rate)));
                Buffer.BlockCopy(sample, 0, buffer, i, 4);
                Buffer.BlockCopy(sample, 0, buffer, i + 4, 4);
            }
            DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, buffer.Length));
        }
        RecordingStopped?.Invoke(this, new StoppedEventArgs());
    }
}
