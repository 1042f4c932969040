// Stand-in for Windows.Foundation's event delegate, Windows.Storage.Streams.IBuffer with the
// byte[] AsBuffer extension, and CsWinRT's WinRT.Interop and WinRT.MarshalInterface helpers.
using System;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer { }

    sealed class ArrayBuffer : IBuffer
    {
        internal readonly byte[] Data;
        internal ArrayBuffer(byte[] data) => Data = data;
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source) => new ArrayBuffer(source);
    }
}

namespace WinRT
{
    /// <summary>Wraps the Direct3D device that the Direct3D stand-in (stubs/d3d11) hands out, the one interface called for.</summary>
    public static class MarshalInterface<T>
    {
        public static T FromAbi(IntPtr ptr) => (T)(object)new Windows.Graphics.DirectX.Direct3D11.Direct3DDevice(ptr);
    }
}

namespace WinRT.Interop
{
    public static class InitializeWithWindow
    {
        public static void Initialize(object target, IntPtr hwnd) { }
    }
}
