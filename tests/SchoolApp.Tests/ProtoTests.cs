/*
 * Checks the generated protobuf classes used to talk to the native library. Every request shape
 * the app builds must survive serialization. The async id must be reachable by field name through
 * the oneof, both in requests and in the events that answer them. ReleaseOwned must free the
 * handles in a parsed connect callback. Every message in the listed files must match its CLR
 * class.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using SelvaTo.Proto;

namespace SchoolApp.Tests;

public class ProtoTests
{
    private static readonly FileDescriptor[] Files =
    [
        FfiReflection.Descriptor, RoomReflection.Descriptor, HandleReflection.Descriptor, CaptureReflection.Descriptor,
        ParticipantReflection.Descriptor, TrackReflection.Descriptor, VideoFrameReflection.Descriptor, AudioFrameReflection.Descriptor,
        E2EeReflection.Descriptor, RpcReflection.Descriptor, DataStreamReflection.Descriptor, DataTrackReflection.Descriptor, StatsReflection.Descriptor,
    ];

    /// <summary>
    /// Flattens messages depth first, each message followed by all its nested types at any depth.
    /// </summary>
    private static IEnumerable<MessageDescriptor> All(IEnumerable<MessageDescriptor> messages) => messages.SelectMany(m => new[] { m }.Concat(All(m.NestedTypes)));

    // The async requests the app sends, each with the event that answers it.
    private static (FfiRequest Request, Func<ulong, FfiEvent> Reply)[] AsyncRequests() =>
    [
        (new() { Connect = new() { Url = "ws://127.0.0.1:1", Token = "t", Options = new() { AutoSubscribe = true, ConnectTimeoutMs = 10000, JoinRetries = 1 } } }, id => new() { Connect = new() { AsyncId = id } }),
        (new() { Disconnect = new() { RoomHandle = 1 } }, id => new() { Disconnect = new() { AsyncId = id } }),
        (new() { PublishTrack = new() { LocalParticipantHandle = 2, TrackHandle = 3, Options = new() { Source = TrackSource.SourceCamera, VideoCodec = VideoCodec.Vp8, AudioEncoding = new() { MaxBitrate = 64_000 }, VideoEncoding = new() { MaxBitrate = 1_500_000, MaxFramerate = 24 } } } }, id => new() { PublishTrack = new() { AsyncId = id } }),
        (new() { UnpublishTrack = new() { LocalParticipantHandle = 2, TrackSid = "TR_1", StopOnUnpublish = true } }, id => new() { UnpublishTrack = new() { AsyncId = id } }),
        (new() { CaptureAudioFrame = new() { SourceHandle = 4, Buffer = new() { DataPtr = 5, NumChannels = 1, SampleRate = 48000, SamplesPerChannel = 480 } } }, id => new() { CaptureAudioFrame = new() { AsyncId = id } }),
    ];

    [Fact]
    public void EveryRequestShapeTheAppSendsRoundTripsThroughBytes()
    {
        FfiRequest[] requests =
        [
            .. AsyncRequests().Select(pair => pair.Request),
            new() { ReadyForRoomEvent = new() { RoomHandle = 1 } },
            new() { CreateAudioTrack = new() { Name = "Microphone", SourceHandle = 4 } },
            new() { CreateVideoTrack = new() { Name = "Camera", SourceHandle = 6 } },
            new() { LocalTrackMute = new() { TrackHandle = 3, Mute = true } },
            new() { NewAudioSource = new() { Type = AudioSourceType.AudioSourceNative, SampleRate = 48000, NumChannels = 1, QueueSizeMs = 100, Options = new() { EchoCancellation = false } } },
            new() { NewVideoSource = new() { Type = VideoSourceType.VideoSourceNative, IsScreencast = true, Resolution = new() { Width = 1920, Height = 1080 } } },
            new() { CaptureVideoFrame = new() { SourceHandle = 6, Rotation = VideoRotation._90, TimestampUs = 7, Buffer = new() { Type = VideoBufferType.Bgra, Width = 2, Height = 2, Stride = 8, DataPtr = 9 } } },
            new() { NewApm = new() { EchoCancellerEnabled = true, HighPassFilterEnabled = true, NoiseSuppressionEnabled = true } },
            new() { ApmSetStreamDelay = new() { ApmHandle = 8, DelayMs = 100 } },
            new() { ApmProcessStream = new() { ApmHandle = 8, DataPtr = 9, Size = 960, SampleRate = 48000, NumChannels = 1 } },
            new() { ApmProcessReverseStream = new() { ApmHandle = 8, DataPtr = 9, Size = 960, SampleRate = 48000, NumChannels = 1 } },
            new() { NewAudioStream = new() { TrackHandle = 3, Type = AudioStreamType.AudioStreamNative, SampleRate = 48000, NumChannels = 1, FrameSizeMs = 10, QueueSizeFrames = 10 } },
            new() { NewVideoStream = new() { TrackHandle = 3, Type = VideoStreamType.VideoStreamNative, Format = VideoBufferType.Bgra, NormalizeStride = true, QueueSizeFrames = 1 } },
        ];
        foreach (FfiRequest request in requests)
        {
            FfiRequest parsed = FfiRequest.Parser.ParseFrom(request.ToByteArray());
            // Generated messages compare field by field, so any field lost in the bytes fails the
            // test.
            Assert.Equal(request, parsed);
            // A set oneof case shows the body itself survived, not only an empty request.
            Assert.NotEqual(FfiRequest.MessageOneofCase.None, parsed.MessageCase);
        }
    }

    [Fact]
    public void AsyncIdsAreFoundByNameThroughTheOneofsAsNativeRtcDoes()
    {
        // The id is raised before each use, so the pairs get 41, 42 and so on, each distinct.
        ulong id = 40;
        foreach (var (request, reply) in AsyncRequests())
        {
            id++;
            // Oneofs[0] is the request's first oneof. The case field descriptor names the field
            // that is set, and its accessor returns the body message.
            var body = (IMessage)FfiRequest.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(request).Accessor.GetValue(request);
            // Sets the id by field name, without knowing the body's concrete type.
            body.Descriptor.FindFieldByName("request_async_id").Accessor.SetValue(body, id);
            // Serializes and parses again, so the id is read from the bytes that would be sent.
            FfiRequest sent = FfiRequest.Parser.ParseFrom(request.ToByteArray());
            var sentBody = (IMessage)FfiRequest.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(sent).Accessor.GetValue(sent);
            Assert.Equal(id, (ulong)sentBody.Descriptor.FindFieldByName("request_async_id").Accessor.GetValue(sentBody));

            FfiEvent received = FfiEvent.Parser.ParseFrom(reply(id).ToByteArray());
            var answer = (IMessage)FfiEvent.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(received).Accessor.GetValue(received);
            // The answering event holds the same id under async_id, which lets a reply be matched
            // to its request.
            Assert.Equal(id, (ulong)answer.Descriptor.FindFieldByName("async_id").Accessor.GetValue(answer));
        }
        // Events that answer no request carry no async_id, so NativeRtc hands them to its listeners.
        Assert.Null(RoomEvent.Descriptor.FindFieldByName("async_id"));
        Assert.Null(AudioStreamEvent.Descriptor.FindFieldByName("async_id"));
        Assert.Null(VideoStreamEvent.Descriptor.FindFieldByName("async_id"));
    }

    [System.Runtime.InteropServices.DllImport("selvato_ffi")] private static extern ulong selvato_ffi_live_handles();

    [Fact]
    public void ReleaseOwnedDropsEveryHandleInAParsedConnectCallback()
    {
        // Live handles from the engine stand-in, as a ConnectCallback that nobody claimed carries them.
        FfiOwnedHandle Handle() => new() { Id = NativeRtc.Send(new FfiRequest { NewAudioSource = new() { Type = AudioSourceType.AudioSourceNative, SampleRate = 48000, NumChannels = 1 } }).NewAudioSource.Source.Handle.Id };
        var result = new ConnectCallback.Types.Result { LocalParticipant = new() { Handle = Handle(), Info = new() { Identity = "me" } } };
        result.Participants.Add(new ConnectCallback.Types.ParticipantWithTracks
        {
            Participant = new() { Handle = Handle() },
            Publications = { new OwnedTrackPublication { Handle = Handle() }, new OwnedTrackPublication { Handle = Handle() } },
        });
        // Counted after the four handles exist: local participant, remote participant and two
        // publications.
        var before = selvato_ffi_live_handles();
        // The event is parsed from bytes, as ReleaseOwned would receive it from the library.
        NativeRtc.ReleaseOwned(FfiEvent.Parser.ParseFrom(new FfiEvent { Connect = new() { AsyncId = 9, Result = result } }.ToByteArray()));
        // All four handles found anywhere in the callback must be released.
        Assert.Equal(before - 4, selvato_ffi_live_handles());
    }

    [Fact]
    public void ReflectionClassesLoadAndPointAtTheCheckedInClasses()
    {
        Assert.Equal("data_track.proto", DataTrackReflection.Descriptor.Name);
        Assert.Equal("stats.proto", StatsReflection.Descriptor.Name);
        // Map entry descriptors have no ClrType, so they are skipped.
        foreach (MessageDescriptor message in Files.SelectMany(file => All(file.MessageTypes)).Where(m => m.ClrType != null))
        {
            // Each class's own Descriptor (an index into its file for the checked-in ones) is this one; map entries have no class.
            Assert.Same(message, ((IMessage)Activator.CreateInstance(message.ClrType)).Descriptor);
            // Every field needs an accessor, or reflection such as the async id lookup above would
            // fail on it.
            foreach (FieldDescriptor field in message.Fields.InDeclarationOrder()) Assert.NotNull(field.Accessor);
        }
        // Looking a type up by name in its file yields the same descriptor as the class itself.
        Assert.Same(RoomEvent.Descriptor, RoomReflection.Descriptor.FindTypeByName<MessageDescriptor>("RoomEvent"));
    }
}
