// Stand-in for Windows.Graphics, .Imaging, .Capture and .DirectX(.Direct3D11). SoftwareBitmap holds
// BGRA8 pixels in memory. The capture picker offers the primary screen; the frame pool needs a
// Direct3D device, which NativeVideoCapture fails to create here, so it is never built.
using System;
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

        public static Task<SoftwareBitmap> CreateCopyFromSurfaceAsync(IDirect3DSurface surface) =>
            throw new PlatformNotSupportedException("No Direct3D here.");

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
        GraphicsCaptureSession() { }
        public static bool IsSupported() => true;
        public bool IsCursorCaptureEnabled { get; set; }
        public void StartCapture() { }
        public void Dispose() { }
    }

    public sealed class Direct3D11CaptureFrame : IDisposable
    {
        Direct3D11CaptureFrame() { }
        public IDirect3DSurface Surface => null;
        public SizeInt32 ContentSize => default;
        public void Dispose() { }
    }

    public sealed class Direct3D11CaptureFramePool : IDisposable
    {
        Direct3D11CaptureFramePool() { }

        public static Direct3D11CaptureFramePool CreateFreeThreaded(IDirect3DDevice device, DirectXPixelFormat pixelFormat, int numberOfBuffers, SizeInt32 size) =>
            throw new PlatformNotSupportedException("No Direct3D here.");

        public event TypedEventHandler<Direct3D11CaptureFramePool, object> FrameArrived { add { } remove { } }
        public GraphicsCaptureSession CreateCaptureSession(GraphicsCaptureItem item) => null;
        public Direct3D11CaptureFrame TryGetNextFrame() => null;
        public void Recreate(IDirect3DDevice device, DirectXPixelFormat pixelFormat, int numberOfBuffers, SizeInt32 size) { }
        public void Dispose() { }
    }
}
