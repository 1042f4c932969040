/*
 * Queues mono 16-bit little-endian PCM pushed through Add in a ring of 12000 samples (a quarter
 * second at 48 kHz), and NAudio pulls it back through Read as float samples scaled to -1..1. Add
 * and Read share the ring under one lock. Read pads with silence whenever too little audio is
 * queued.
 */
using NAudio.Wave;

namespace SchoolApp;

internal sealed class NativePlaybackBuffer : ISampleProvider
{
    public WaveFormat WaveFormat { get; } = WaveFormat.CreateIeeeFloatWaveFormat(48000, 1);
    private readonly object _gate = new();
    private readonly short[] _samples = new short[48000 / 4];
    private int _head;
    private int _count;
    private bool _primed;

    internal void Add(byte[] pcm)
    {
        lock (_gate)
            for (int i = 0; i + 1 < pcm.Length; i += 2)
            {
                // When the ring is full, the oldest sample is dropped to make room, so the newest
                // audio is always kept.
                if (_count == _samples.Length) { _head = (_head + 1) % _samples.Length; _count--; }
                _samples[(_head + _count) % _samples.Length] = (short)(pcm[i] | (pcm[i + 1] << 8));
                _count++;
            }
    }

    public int Read(float[] buffer, int offset, int count)
    {
        lock (_gate)
        {
            // Playback starts only after max(2880, min(count, 12000)) samples are queued; for
            // example, a 4800-sample request waits for 4800 samples, and a 1000-sample request
            // waits for 2880 (60 ms).
            if (!_primed && _count >= Math.Max(12 * 48000 / 200, Math.Min(count, _samples.Length))) _primed = true;
            int ready = _primed ? Math.Min(count, _count) : 0;
            for (int i = 0; i < ready; i++)
            {
                buffer[offset + i] = _samples[_head] / 32768f;
                _head = (_head + 1) % _samples.Length;
            }
            _count -= ready;
            Array.Clear(buffer, offset + ready, count - ready);
            // An underrun clears priming, so output stays silent until the ring refills past the
            // threshold. Read always returns count, so the stream never signals its end.
            if (ready < count) _primed = false;
            return count;
        }
    }
}
