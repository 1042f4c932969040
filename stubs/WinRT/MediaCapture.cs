// Stand-in for Windows.Media.Capture(.Frames) and Windows.Media.MediaProperties: the stand-in
// camera produces a moving test pattern (scrolling colour bars and a circling white square) in
// BGRA8 at the chosen format's size; FrameArrived comes from a pool-thread timer at its rate.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Graphics.Imaging;
using Windows.Media.Capture.Frames;
using Windows.Media.MediaProperties;

namespace Windows.Media.MediaProperties
{
    public static class MediaEncodingSubtypes
    {
        public static string Bgra8 => "BGRA8";
    }

    public sealed class MediaRatio
    {
        public uint Numerator { get; internal set; }
        public uint Denominator { get; internal set; }
    }
}

namespace Windows.Media.Capture
{
    public enum StreamingCaptureMode { Video = 2 }
    public enum MediaCaptureMemoryPreference { Cpu = 1 }

    public sealed class MediaCaptureInitializationSettings
    {
        public string VideoDeviceId { get; set; }
        public StreamingCaptureMode StreamingCaptureMode { get; set; }
        public MediaCaptureMemoryPreference MemoryPreference { get; set; }
    }

    public sealed class MediaCapture : IDisposable
    {
        public IReadOnlyDictionary<string, MediaFrameSource> FrameSources { get; } =
            new Dictionary<string, MediaFrameSource> { ["stand-in-camera#color"] = new MediaFrameSource() };

        public Task InitializeAsync(MediaCaptureInitializationSettings settings) => Task.CompletedTask;

        public Task<MediaFrameReader> CreateFrameReaderAsync(MediaFrameSource inputSource, string outputSubtype) =>
            Task.FromResult(new MediaFrameReader(inputSource.CurrentFormat));

        public void Dispose() { }
    }
}

namespace Windows.Media.Capture.Frames
{
    public enum MediaFrameSourceKind { Color = 1 }
    public enum MediaFrameReaderAcquisitionMode { Realtime = 0 }
    public enum MediaFrameReaderStartStatus { Success = 0 }

    public sealed class MediaFrameSourceInfo
    {
        public MediaFrameSourceKind SourceKind => MediaFrameSourceKind.Color;
    }

    public sealed class VideoMediaFrameFormat
    {
        public uint Width { get; internal set; }
        public uint Height { get; internal set; }
    }

    public sealed class MediaFrameFormat
    {
        internal MediaFrameFormat(uint width, uint height)
        {
            VideoFormat = new() { Width = width, Height = height };
            FrameRate = new() { Numerator = 30, Denominator = 1 };
        }

        public VideoMediaFrameFormat VideoFormat { get; }
        public MediaRatio FrameRate { get; }
    }

    public sealed class MediaFrameSource
    {
        public MediaFrameSourceInfo Info { get; } = new();
        public IReadOnlyList<MediaFrameFormat> SupportedFormats { get; } = new[] { new MediaFrameFormat(320, 240), new MediaFrameFormat(640, 480), new MediaFrameFormat(1280, 720) };
        internal MediaFrameFormat CurrentFormat;

        internal MediaFrameSource() => CurrentFormat = SupportedFormats[1];

        public Task SetFormatAsync(MediaFrameFormat format)
        {
            CurrentFormat = format;
            return Task.CompletedTask;
        }
    }

    public sealed class MediaFrameArrivedEventArgs { }

    public sealed class VideoMediaFrame
    {
        internal VideoMediaFrame(SoftwareBitmap bitmap) => SoftwareBitmap = bitmap;
        public SoftwareBitmap SoftwareBitmap { get; }
    }

    public sealed class MediaFrameReference : IDisposable
    {
        readonly int _width, _height;
        readonly double _seconds;

        internal MediaFrameReference(int width, int height, double seconds) { _width = width; _height = height; _seconds = seconds; }

        /// <summary>The pattern is drawn when the frame is read, so dropped frames cost nothing.</summary>
        public VideoMediaFrame VideoMediaFrame => new(Pattern(_width, _height, _seconds));

        public void Dispose() { }

        static SoftwareBitmap Pattern(int w, int h, double seconds)
        {
            var pixels = new byte[w * h * 4];
            var row = new byte[w * 4];
            int shift = (int)(seconds * w / 4);
            for (int x = 0; x < w; x++)
            {
                // Bars white, yellow, cyan, green, magenta, red, blue, black, scrolling left.
                int bar = (x + shift) % w * 8 / w;
                row[x * 4] = (byte)((bar & 1) == 0 ? 255 : 0);
                row[x * 4 + 1] = (byte)((bar & 4) == 0 ? 255 : 0);
                row[x * 4 + 2] = (byte)((bar & 2) == 0 ? 255 : 0);
                row[x * 4 + 3] = 255;
            }
            for (int y = 0; y < h; y++) Buffer.BlockCopy(row, 0, pixels, y * row.Length, row.Length);
            int s = h / 6, left = (int)((w - s) / 2.0 * (1 + Math.Cos(seconds))), top = (int)((h - s) / 2.0 * (1 + Math.Sin(seconds)));
            var white = new byte[s * 4];
            for (int i = 0; i < white.Length; i++) white[i] = 255;
            for (int y = top; y < top + s; y++) Buffer.BlockCopy(white, 0, pixels, (y * w + left) * 4, white.Length);
            return new SoftwareBitmap(w, h, pixels);
        }
    }

    public sealed class MediaFrameReader : IDisposable
    {
        readonly MediaFrameFormat _format;
        readonly Stopwatch _clock = new();
        Timer _timer;

        internal MediaFrameReader(MediaFrameFormat format) => _format = format;

        public MediaFrameReaderAcquisitionMode AcquisitionMode { get; set; }
        public event TypedEventHandler<MediaFrameReader, MediaFrameArrivedEventArgs> FrameArrived;

        public Task<MediaFrameReaderStartStatus> StartAsync()
        {
            int period = (int)(1000 * _format.FrameRate.Denominator / _format.FrameRate.Numerator);
            _clock.Start();
            _timer = new Timer(_ => FrameArrived?.Invoke(this, new()), null, period, period);
            return Task.FromResult(MediaFrameReaderStartStatus.Success);
        }

        public MediaFrameReference TryAcquireLatestFrame() =>
            _timer == null ? null : new((int)_format.VideoFormat.Width, (int)_format.VideoFormat.Height, _clock.Elapsed.TotalSeconds);

        public void Dispose()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
