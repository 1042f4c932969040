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
    /// <summary>There are no native WinRT objects here, so nothing can be wrapped.</summary>
    public static class MarshalInterface<T>
    {
        public static T FromAbi(IntPtr ptr) => throw new PlatformNotSupportedException("No Windows Runtime here.");
    }
}

namespace WinRT.Interop
{
    public static class InitializeWithWindow
    {
        public static void Initialize(object target, IntPtr hwnd) { }
    }
}
