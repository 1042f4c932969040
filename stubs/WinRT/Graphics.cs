// Stand-in for Windows.Graphics, .Imaging, .Capture and .DirectX(.Direct3D11). SoftwareBitmap holds
// BGRA8 pixels in memory. The capture picker offers the primary screen; while its session is started
// the frame pool raises FrameArrived from a pool-thread timer, and a frame's surface is copied from the
// X display (Graphics.CopyFromScreen) when it is read, so dropped frames cost nothing.
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Graphics.DirectX;
using Windows.Graphics.DirectX.Direct3D11;
using Windows.Storage.Streams;

namespace Windows.Graphics
{
    public struct SizeInt32
    {
        public int Width;
        public int Height;
    }
}

namespace Windows.Graphics.DirectX
{
    public enum DirectXPixelFormat { B8G8R8A8UIntNormalized = 87 }
}

namespace Windows.Graphics.DirectX.Direct3D11
{
    public interface IDirect3DDevice : IDisposable { }
    public interface IDirect3DSurface : IDisposable { }

    /// <summary>The device made from the Direct3D stand-in's COM pointer (stubs/d3d11): one reference, released by Dispose.</summary>
    sealed class Direct3DDevice : IDirect3DDevice
    {
        IntPtr _pointer;

        internal Direct3DDevice(IntPtr pointer)
        {
            _pointer = pointer;
            Marshal.AddRef(pointer);
        }

        public void Dispose()
        {
            if (_pointer != IntPtr.Zero) Marshal.Release(_pointer);
            _pointer = IntPtr.Zero;
        }
    }

    /// <summary>A captured frame's surface: the size of the screen area it holds.</summary>
    sealed class ScreenSurface : IDirect3DSurface
    {
        internal ScreenSurface(SizeInt32 size) => Size = size;
        internal SizeInt32 Size { get; }
        public void Dispose() { }
    }
}

namespace Windows.Graphics.Imaging
{
    public enum BitmapPixelFormat { Bgra8 = 87 }
    public enum BitmapAlphaMode { Ignore = 2 }

    public sealed class SoftwareBitmap : IDisposable
    {
        readonly byte[] _pixels;

        internal SoftwareBitmap(int width, int height, byte[] pixels)
        {
            PixelWidth = width;
            PixelHeight = height;
            _pixels = pixels;
        }

        public BitmapPixelFormat BitmapPixelFormat => BitmapPixelFormat.Bgra8;
        public int PixelWidth { get; }
        public int PixelHeight { get; }

        public static SoftwareBitmap Convert(SoftwareBitmap source, BitmapPixelFormat format, BitmapAlphaMode alpha) =>
            new(source.PixelWidth, source.PixelHeight, (byte[])source._pixels.Clone());

        public void CopyToBuffer(IBuffer buffer) => Buffer.BlockCopy(_pixels, 0, ((ArrayBuffer)buffer).Data, 0, _pixels.Length);

        public static Task<SoftwareBitmap> CreateCopyFromSurfaceAsync(IDirect3DSurface surface)
        {
            var size = ((ScreenSurface)surface).Size;
            using var screen = new System.Drawing.Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (var graphics = System.Drawing.Graphics.FromImage(screen))
                graphics.CopyFromScreen(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Location, System.Drawing.Point.Empty, new System.Drawing.Size(size.Width, size.Height));
            // At 32 bits a pixel the rows are packed, so the bitmap's bytes are copied in one go.
            var data = screen.LockBits(new System.Drawing.Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var pixels = new byte[size.Width * size.Height * 4];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            screen.UnlockBits(data);
            return Task.FromResult(new SoftwareBitmap(size.Width, size.Height, pixels));
        }

        public void Dispose() { }
    }
}

namespace Windows.Graphics.Capture
{
    public sealed class GraphicsCaptureItem
    {
        internal GraphicsCaptureItem(string displayName, SizeInt32 size)
        {
            DisplayName = displayName;
            Size = size;
        }

        public string DisplayName { get; }
        public SizeInt32 Size { get; }
        public event TypedEventHandler<GraphicsCaptureItem, object> Closed { add { } remove { } }
    }

    public sealed class GraphicsCapturePicker
    {
        public Task<GraphicsCaptureItem> PickSingleItemAsync()
        {
            var bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            return Task.FromResult(new GraphicsCaptureItem("Primary screen", new SizeInt32 { Width = bounds.Width, Height = bounds.Height }));
        }
    }

    public sealed class GraphicsCaptureSession : IDisposable
    {
        readonly Direct3D11CaptureFramePool _pool;

        internal GraphicsCaptureSession(Direct3D11CaptureFramePool pool) => _pool = pool;

        public static bool IsSupported() => true;
        public bool IsCursorCaptureEnabled { get; set; }
        public void StartCapture() => _pool.Start();
        public void Dispose() => _pool.Stop();
    }

    public sealed class Direct3D11CaptureFrame : IDisposable
    {
        internal Direct3D11CaptureFrame(SizeInt32 bufferSize, SizeInt32 contentSize)
        {
            Surface = new ScreenSurface(bufferSize);
            ContentSize = contentSize;
        }

        public IDirect3DSurface Surface { get; }
        public SizeInt32 ContentSize { get; }
        public void Dispose() { }
    }

    /// <summary>
    /// Frames have the pool's buffer size and the item's content size. They arrive five times a
    /// second: Mono copies the X screen pixel by pixel, about 0.1 s for 1280×800.
    /// </summary>
    public sealed class Direct3D11CaptureFramePool : IDisposable
    {
        SizeInt32 _size;
        GraphicsCaptureItem _item;
        Timer _timer;

        Direct3D11CaptureFramePool(SizeInt32 size) => _size = size;

        public static Direct3D11CaptureFramePool CreateFreeThreaded(IDirect3DDevice device, DirectXPixelFormat pixelFormat, int numberOfBuffers, SizeInt32 size) => new(size);

        public event TypedEventHandler<Direct3D11CaptureFramePool, object> FrameArrived;

        public GraphicsCaptureSession CreateCaptureSession(GraphicsCaptureItem item)
        {
            _item = item;
            return new(this);
        }

        public Direct3D11CaptureFrame TryGetNextFrame() => _timer == null ? null : new(_size, _item.Size);
        public void Recreate(IDirect3DDevice device, DirectXPixelFormat pixelFormat, int numberOfBuffers, SizeInt32 size) => _size = size;
        internal void Start() => _timer = new Timer(_ => FrameArrived?.Invoke(this, null), null, 200, 200);

        internal void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }

        public void Dispose() => Stop();
    }
}
