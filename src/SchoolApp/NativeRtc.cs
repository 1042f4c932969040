/*
 * Bridges managed code to a native media library through protobuf messages. The static constructor
 * loads the library and registers Receive as its callback. Send makes a blocking request and
 * copies the reply out. SendAsync stamps an id on the request and waits in Pending until Receive
 * sees an event carrying the same async_id. Events that no waiter or Event handler claims have
 * their native handles released.
 */
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using SelvaTo.Proto;

namespace SchoolApp;

internal static class NativeRtc
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void Callback(nint data, nuint length);
    /// <summary>
    /// Holding the delegate in a static field keeps it from being garbage-collected while native
    /// code still holds its function pointer.
    /// </summary>
    private static readonly Callback CallbackRoot = Receive;
    private static readonly ConcurrentDictionary<ulong, TaskCompletionSource<FfiEvent>> Pending = new();
    internal static event Func<FfiEvent, bool>? Event;
    /// <summary>
    /// Incremented atomically, so the first async id is 1 and ids are never reused within a
    /// process.
    /// </summary>
    private static long _sequence;

    static NativeRtc()
    {
        NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "selvato_ffi.dll"));
        Initialize(CallbackRoot, false, "rust", "0.12.80");
    }

    [DllImport("selvato_ffi", EntryPoint = "selvato_ffi_initialize", CallingConvention = CallingConvention.Cdecl)]
    private static extern void Initialize(Callback callback, [MarshalAs(UnmanagedType.I1)] bool logs, [MarshalAs(UnmanagedType.LPUTF8Str)] string sdk, [MarshalAs(UnmanagedType.LPUTF8Str)] string version);
    [DllImport("selvato_ffi", EntryPoint = "selvato_ffi_request", CallingConvention = CallingConvention.Cdecl)]
    private static extern ulong Request(byte[] data, nuint length, out nint response, out nuint responseLength);
    [DllImport("selvato_ffi", EntryPoint = "selvato_ffi_drop_handle", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool DropHandle(ulong handle);

    /// <summary>
    /// A handle of 0 means there is nothing to drop.
    /// </summary>
    internal static void Drop(ulong handle) { if (handle is not 0) DropHandle(handle); }

    internal static FfiResponse Send(FfiRequest request)
    {
        byte[] input = request.ToByteArray();
        ulong handle = Request(input, (nuint)input.Length, out nint response, out nuint responseLength);
        try
        {
            // Both a nonzero handle and a response pointer are required. The bytes are copied out
            // before finally drops the handle, which also happens when this throws.
            if (handle == 0 || response == nint.Zero) throw new InvalidOperationException("Native media request failed: " + request.MessageCase);
            // checked makes a response longer than int.MaxValue throw OverflowException instead of
            // wrapping.
            byte[] bytes = new byte[checked((int)responseLength)];
            Marshal.Copy(response, bytes, 0, bytes.Length);
            return FfiResponse.Parser.ParseFrom(bytes);
        }
        finally { Drop(handle); }
    }

    internal static async Task<FfiEvent> SendAsync(FfiRequest request, CancellationToken cancellation = default)
    {
        // Finds the inner message of whichever oneof case is set and writes the id into its
        // request_async_id field, so that inner message type must define that field.
        FieldDescriptor field = FfiRequest.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(request);
        IMessage message = (IMessage)field.Accessor.GetValue(request);
        ulong id = (ulong)Interlocked.Increment(ref _sequence);
        message.Descriptor.FindFieldByName("request_async_id").Accessor.SetValue(message, id);
        // Running continuations asynchronously keeps awaiting code off the native callback thread
        // that calls TrySetResult.
        TaskCompletionSource<FfiEvent> completion = new(TaskCreationOptions.RunContinuationsAsynchronously);
        // The entry is registered before Send, so an event that arrives while Send is still
        // running can be matched.
        Pending[id] = completion;
        try
        {
            Send(request);
            // Audio-capture requests wait with no timeout and no cancellation. All other requests
            // fail after 30 seconds or when the token is cancelled.
            if (request.CaptureAudioFrame is not null) return await completion.Task;
            return await completion.Task.WaitAsync(TimeSpan.FromSeconds(30), cancellation);
        }
        catch
        {
            // If the event had already arrived, no caller will receive it, so its owned handles
            // are released here.
            if (!completion.TrySetCanceled() && completion.Task.IsCompletedSuccessfully) ReleaseOwned(completion.Task.Result);
            throw;
        }
        finally { Pending.TryRemove(id, out _); }
    }

    /// <summary>
    /// Every exception is caught, so nothing propagates back into native code.
    /// </summary>
    private static void Receive(nint pointer, nuint length)
    {
        FfiEvent? received = null;
        try
        {
            byte[] bytes = new byte[checked((int)length)];
            Marshal.Copy(pointer, bytes, 0, bytes.Length);
            received = FfiEvent.Parser.ParseFrom(bytes);
            FieldDescriptor field = FfiEvent.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(received);
            if (field is null) return;
            IMessage body = (IMessage)field.Accessor.GetValue(received);
            // Events that carry async_id go only to the matching waiter. Other events are offered
            // to Event handlers until one returns true.
            FieldDescriptor async = body.Descriptor.FindFieldByName("async_id");
            if (async is not null)
            {
                ulong id = (ulong)async.Accessor.GetValue(body);
                if (Pending.TryGetValue(id, out TaskCompletionSource<FfiEvent>? completion) && completion.TrySetResult(received)) return;
            }
            else if (Event?.GetInvocationList().Any(handler => ((Func<FfiEvent, bool>)handler)(received)) == true)
                return;
            // Reached when no waiter or handler claimed the event, for example after a timeout or
            // for an unknown id.
            ReleaseOwned(received);
        }
        catch { if (received is not null) ReleaseOwned(received); }
    }

    internal static void ReleaseOwned(IMessage message)
    {
        // A room is disconnected before it is dropped, without awaiting.
        if (message is OwnedRoom room) { _ = DisconnectAndDropAsync(room.Handle.Id); return; }
        if (message is FfiOwnedHandle owned) { Drop(owned.Id); return; }
        // Walks the fields and recurses into nested and repeated messages, so handles held deeper
        // in the message are released too.
        foreach (FieldDescriptor field in message.Descriptor.Fields.InFieldNumberOrder())
        {
            if (field.FieldType != FieldType.Message) continue;
            object value = field.Accessor.GetValue(message);
            if (value is IMessage single) ReleaseOwned(single);
            else if (value is System.Collections.IEnumerable collection)
                foreach (object item in collection)
                    if (item is IMessage nested) ReleaseOwned(nested);
        }
    }

    internal static void Check(string error) { if (!string.IsNullOrEmpty(error)) throw new InvalidOperationException(error); }
    internal static async Task DisconnectAndDropAsync(ulong room)
    {
        // Disconnect errors are ignored, and the room handle is dropped either way.
        try { await SendAsync(new FfiRequest { Disconnect = new DisconnectRequest { RoomHandle = room } }).ConfigureAwait(false); }
        catch { }
        finally { Drop(room); }
    }
}
