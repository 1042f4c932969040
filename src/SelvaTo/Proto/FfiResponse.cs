/*
 * Holds one reply as a Protocol Buffers message whose content is a single oneof slot: at most one
 * of many typed response objects at a time. The fields message_ and messageCase_ are the shared
 * state: each typed property reads message_ only when messageCase_ names its own case, and each
 * setter writes both together, so assigning one response replaces any other. The copy constructor
 * switches on the source's active case, deep-clones only that response plus the unknown-field set,
 * and Clone simply calls it. The field-number constants fix the wire identity of each case, while
 * Parser and Descriptor expose the shared parser and the reflection metadata from FfiReflection.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace SelvaTo.Proto
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed partial class FfiResponse : IMessage<FfiResponse>, IMessage, System.IEquatable<FfiResponse>, IDeepCloneable<FfiResponse>, IBufferMessage
    {
        /// <summary>
        /// Keeps fields read from the wire whose numbers match none of the constants below, so they
        /// are carried along by the copy constructor instead of being silently dropped.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Each constant is the protobuf field number of one oneof case, and it is what identifies
        /// that case on the wire, so a number must not change once messages are exchanged. A
        /// message field is written with tag (number &lt;&lt; 3) | 2; for Dispose that is (2
        /// &lt;&lt; 3) | 2 = 18, which fits in one varint byte.
        /// </summary>
        public const int DisposeFieldNumber = 2;
        public const int ConnectFieldNumber = 3;
        public const int DisconnectFieldNumber = 4;
        public const int PublishTrackFieldNumber = 5;
        public const int UnpublishTrackFieldNumber = 6;
        public const int PublishDataFieldNumber = 7;
        public const int SetSubscribedFieldNumber = 8;
        public const int SetLocalMetadataFieldNumber = 9;
        public const int SetLocalNameFieldNumber = 10;
        public const int SetLocalAttributesFieldNumber = 11;
        public const int GetSessionStatsFieldNumber = 12;
        public const int PublishTranscriptionFieldNumber = 13;
        public const int PublishSipDtmfFieldNumber = 14;
        public const int CreateVideoTrackFieldNumber = 15;
        /// <summary>
        /// From 16 upward the tag needs two varint bytes: CreateAudioTrack gives (16 &lt;&lt; 3) |
        /// 2 = 130, which encodes as 0x82 0x01.
        /// </summary>
        public const int CreateAudioTrackFieldNumber = 16;
        public const int LocalTrackMuteFieldNumber = 17;
        public const int EnableRemoteTrackFieldNumber = 18;
        public const int GetStatsFieldNumber = 19;
        /// <summary>
        /// The constants follow declaration order, not numeric order: 47 sits here between 19 and
        /// 20, so nothing may assume the numbers rise down the list or that a case's position
        /// matches its number.
        /// </summary>
        public const int SetTrackSubscriptionPermissionsFieldNumber = 47;
        public const int NewVideoStreamFieldNumber = 20;
        public const int NewVideoSourceFieldNumber = 21;
        public const int CaptureVideoFrameFieldNumber = 22;
        public const int VideoConvertFieldNumber = 23;
        public const int VideoStreamFromParticipantFieldNumber = 24;
        public const int NewAudioStreamFieldNumber = 25;
        public const int NewAudioSourceFieldNumber = 26;
        public const int CaptureAudioFrameFieldNumber = 27;
        public const int ClearAudioBufferFieldNumber = 28;
        public const int NewAudioResamplerFieldNumber = 29;
        public const int RemixAndResampleFieldNumber = 30;
        public const int AudioStreamFromParticipantFieldNumber = 31;
        public const int E2EeFieldNumber = 32;
        public const int NewSoxResamplerFieldNumber = 33;
        public const int PushSoxResamplerFieldNumber = 34;
        public const int FlushSoxResamplerFieldNumber = 35;
        public const int SendChatMessageFieldNumber = 36;
        public const int PerformRpcFieldNumber = 37;
        public const int RegisterRpcMethodFieldNumber = 38;
        public const int UnregisterRpcMethodFieldNumber = 39;
        public const int RpcMethodInvocationResponseFieldNumber = 40;
        public const int EnableRemoteTrackPublicationFieldNumber = 41;
        public const int UpdateRemoteTrackPublicationDimensionFieldNumber = 42;
        public const int SendStreamHeaderFieldNumber = 43;
        public const int SendStreamChunkFieldNumber = 44;
        public const int SendStreamTrailerFieldNumber = 45;
        public const int SetDataChannelBufferedAmountLowThresholdFieldNumber = 46;
        public const int LoadAudioFilterPluginFieldNumber = 48;
        public const int NewApmFieldNumber = 49;
        public const int ApmProcessStreamFieldNumber = 50;
        public const int ApmProcessReverseStreamFieldNumber = 51;
        public const int ApmSetStreamDelayFieldNumber = 52;
        public const int ByteReadIncrementalFieldNumber = 53;
        public const int ByteReadAllFieldNumber = 54;
        public const int ByteWriteToFileFieldNumber = 55;
        public const int TextReadIncrementalFieldNumber = 56;
        public const int TextReadAllFieldNumber = 57;
        public const int SendFileFieldNumber = 58;
        public const int SendTextFieldNumber = 59;
        public const int ByteStreamOpenFieldNumber = 60;
        public const int ByteStreamWriteFieldNumber = 61;
        public const int ByteStreamCloseFieldNumber = 62;
        public const int TextStreamOpenFieldNumber = 63;
        public const int TextStreamWriteFieldNumber = 64;
        public const int TextStreamCloseFieldNumber = 65;
        public const int SendBytesFieldNumber = 66;
        public const int SetRemoteTrackPublicationQualityFieldNumber = 67;
        public const int PublishDataTrackFieldNumber = 68;
        public const int LocalDataTrackTryPushFieldNumber = 69;
        public const int LocalDataTrackUnpublishFieldNumber = 70;
        public const int LocalDataTrackIsPublishedFieldNumber = 71;
        public const int SubscribeDataTrackFieldNumber = 72;
        public const int RemoteDataTrackIsPublishedFieldNumber = 73;
        public const int DataTrackStreamReadFieldNumber = 74;
        /// <summary>
        /// Numbers 84 to 88 are listed ahead of 75 to 82; field numbers only need to be unique, so
        /// this ordering has no effect on encoding.
        /// </summary>
        public const int RemoteDataTrackSetPipelineOptionsFieldNumber = 84;
        public const int DefineSchemaFieldNumber = 85;
        public const int GetSchemaFieldNumber = 86;
        public const int CaptureEncodedVideoFrameFieldNumber = 87;
        public const int TakeEncodedVideoSourceFeedbackFieldNumber = 88;
        public const int SimulateScenarioFieldNumber = 75;
        public const int NewPlatformAudioFieldNumber = 76;
        public const int GetAudioDevicesFieldNumber = 77;
        public const int SetRecordingDeviceFieldNumber = 78;
        public const int SetPlayoutDeviceFieldNumber = 79;
        public const int StartRecordingFieldNumber = 80;
        public const int StopRecordingFieldNumber = 81;
        public const int ReadyForRoomEventFieldNumber = 82;
        /// <summary>
        /// NewCaptureSource uses 91 yet comes before StartCapture 89 and StopCapture 90, again
        /// following declaration order.
        /// </summary>
        public const int NewCaptureSourceFieldNumber = 91;
        public const int StartCaptureFieldNumber = 89;
        public const int StopCaptureFieldNumber = 90;

        /// <summary>
        /// The single active response, typed as object because it may be any of the response types;
        /// the typed properties cast it back after checking messageCase_.
        /// </summary>
        private object message_;
        /// <summary>
        /// Names which response message_ holds. The setters shown write it together with message_,
        /// giving None whenever a null is assigned, so the pair never disagrees after a property
        /// assignment.
        /// </summary>
        private MessageOneofCase messageCase_;

        /// <summary>
        /// Returns the shared static _parser used to read FfiResponse instances from serialized
        /// bytes.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<FfiResponse> Parser => _parser;

        /// <summary>
        /// Reflection metadata is the message type at index 1 of FfiReflection's file descriptor;
        /// the index is positional, so it depends on the order in which that descriptor lists its
        /// message types.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => FfiReflection.Descriptor.MessageTypes[1];

        /// <summary>
        /// Explicit interface implementation so code holding the instance only as IMessage reaches
        /// the same static descriptor.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        /// <summary>
        /// Leaves message_ null, so every typed property returns null until one of them is
        /// assigned.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FfiResponse()
        {
        }

        /// <summary>
        /// Deep copy: the new instance shares no response object with the source, so later changes
        /// to either side do not show up in the other.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FfiResponse(FfiResponse other) : this()
        {
            // Only the source's active case is copied. If the source holds nothing, no branch
            // matches and the copy stays empty; there is no default branch.
            switch (other.MessageCase)
            {
                // Assigning through the property rather than to message_ directly makes the setter
                // update messageCase_ too, so one assignment restores both halves of the pair.
                case MessageOneofCase.Dispose: Dispose = other.Dispose.Clone(); break;
                case MessageOneofCase.Connect: Connect = other.Connect.Clone(); break;
                case MessageOneofCase.Disconnect: Disconnect = other.Disconnect.Clone(); break;
                case MessageOneofCase.PublishTrack: PublishTrack = other.PublishTrack.Clone(); break;
                case MessageOneofCase.UnpublishTrack: UnpublishTrack = other.UnpublishTrack.Clone(); break;
                case MessageOneofCase.PublishData: PublishData = other.PublishData.Clone(); break;
                case MessageOneofCase.SetSubscribed: SetSubscribed = other.SetSubscribed.Clone(); break;
                case MessageOneofCase.SetLocalMetadata: SetLocalMetadata = other.SetLocalMetadata.Clone(); break;
                case MessageOneofCase.SetLocalName: SetLocalName = other.SetLocalName.Clone(); break;
                case MessageOneofCase.SetLocalAttributes: SetLocalAttributes = other.SetLocalAttributes.Clone(); break;
                case MessageOneofCase.GetSessionStats: GetSessionStats = other.GetSessionStats.Clone(); break;
                case MessageOneofCase.PublishTranscription: PublishTranscription = other.PublishTranscription.Clone(); break;
                case MessageOneofCase.PublishSipDtmf: PublishSipDtmf = other.PublishSipDtmf.Clone(); break;
                case MessageOneofCase.CreateVideoTrack: CreateVideoTrack = other.CreateVideoTrack.Clone(); break;
                case MessageOneofCase.CreateAudioTrack: CreateAudioTrack = other.CreateAudioTrack.Clone(); break;
                case MessageOneofCase.LocalTrackMute: LocalTrackMute = other.LocalTrackMute.Clone(); break;
                case MessageOneofCase.EnableRemoteTrack: EnableRemoteTrack = other.EnableRemoteTrack.Clone(); break;
                case MessageOneofCase.GetStats: GetStats = other.GetStats.Clone(); break;
                // Case names here map to properties, not to field numbers, so the out-of-order 47
                // needs no special handling in the copy.
                case MessageOneofCase.SetTrackSubscriptionPermissions: SetTrackSubscriptionPermissions = other.SetTrackSubscriptionPermissions.Clone(); break;
                case MessageOneofCase.NewVideoStream: NewVideoStream = other.NewVideoStream.Clone(); break;
                case MessageOneofCase.NewVideoSource: NewVideoSource = other.NewVideoSource.Clone(); break;
                case MessageOneofCase.CaptureVideoFrame: CaptureVideoFrame = other.CaptureVideoFrame.Clone(); break;
                case MessageOneofCase.VideoConvert: VideoConvert = other.VideoConvert.Clone(); break;
                case MessageOneofCase.VideoStreamFromParticipant: VideoStreamFromParticipant = other.VideoStreamFromParticipant.Clone(); break;
                case MessageOneofCase.NewAudioStream: NewAudioStream = other.NewAudioStream.Clone(); break;
                case MessageOneofCase.NewAudioSource: NewAudioSource = other.NewAudioSource.Clone(); break;
                case MessageOneofCase.CaptureAudioFrame: CaptureAudioFrame = other.CaptureAudioFrame.Clone(); break;
                case MessageOneofCase.ClearAudioBuffer: ClearAudioBuffer = other.ClearAudioBuffer.Clone(); break;
                case MessageOneofCase.NewAudioResampler: NewAudioResampler = other.NewAudioResampler.Clone(); break;
                case MessageOneofCase.RemixAndResample: RemixAndResample = other.RemixAndResample.Clone(); break;
                case MessageOneofCase.AudioStreamFromParticipant: AudioStreamFromParticipant = other.AudioStreamFromParticipant.Clone(); break;
                // The E2Ee branch follows the same clone-and-assign step as the others; only one
                // branch runs for a given source.
                case MessageOneofCase.E2Ee: E2Ee = other.E2Ee.Clone(); break;
                case MessageOneofCase.NewSoxResampler: NewSoxResampler = other.NewSoxResampler.Clone(); break;
                case MessageOneofCase.PushSoxResampler: PushSoxResampler = other.PushSoxResampler.Clone(); break;
                case MessageOneofCase.FlushSoxResampler: FlushSoxResampler = other.FlushSoxResampler.Clone(); break;
                case MessageOneofCase.SendChatMessage: SendChatMessage = other.SendChatMessage.Clone(); break;
                case MessageOneofCase.PerformRpc: PerformRpc = other.PerformRpc.Clone(); break;
                case MessageOneofCase.RegisterRpcMethod: RegisterRpcMethod = other.RegisterRpcMethod.Clone(); break;
                case MessageOneofCase.UnregisterRpcMethod: UnregisterRpcMethod = other.UnregisterRpcMethod.Clone(); break;
                case MessageOneofCase.RpcMethodInvocationResponse: RpcMethodInvocationResponse = other.RpcMethodInvocationResponse.Clone(); break;
                case MessageOneofCase.EnableRemoteTrackPublication: EnableRemoteTrackPublication = other.EnableRemoteTrackPublication.Clone(); break;
                case MessageOneofCase.UpdateRemoteTrackPublicationDimension: UpdateRemoteTrackPublicationDimension = other.UpdateRemoteTrackPublicationDimension.Clone(); break;
                case MessageOneofCase.SendStreamHeader: SendStreamHeader = other.SendStreamHeader.Clone(); break;
                case MessageOneofCase.SendStreamChunk: SendStreamChunk = other.SendStreamChunk.Clone(); break;
                case MessageOneofCase.SendStreamTrailer: SendStreamTrailer = other.SendStreamTrailer.Clone(); break;
                case MessageOneofCase.SetDataChannelBufferedAmountLowThreshold: SetDataChannelBufferedAmountLowThreshold = other.SetDataChannelBufferedAmountLowThreshold.Clone(); break;
                case MessageOneofCase.LoadAudioFilterPlugin: LoadAudioFilterPlugin = other.LoadAudioFilterPlugin.Clone(); break;
                case MessageOneofCase.NewApm: NewApm = other.NewApm.Clone(); break;
                case MessageOneofCase.ApmProcessStream: ApmProcessStream = other.ApmProcessStream.Clone(); break;
                case MessageOneofCase.ApmProcessReverseStream: ApmProcessReverseStream = other.ApmProcessReverseStream.Clone(); break;
                case MessageOneofCase.ApmSetStreamDelay: ApmSetStreamDelay = other.ApmSetStreamDelay.Clone(); break;
                case MessageOneofCase.ByteReadIncremental: ByteReadIncremental = other.ByteReadIncremental.Clone(); break;
                case MessageOneofCase.ByteReadAll: ByteReadAll = other.ByteReadAll.Clone(); break;
                case MessageOneofCase.ByteWriteToFile: ByteWriteToFile = other.ByteWriteToFile.Clone(); break;
                case MessageOneofCase.TextReadIncremental: TextReadIncremental = other.TextReadIncremental.Clone(); break;
                case MessageOneofCase.TextReadAll: TextReadAll = other.TextReadAll.Clone(); break;
                case MessageOneofCase.SendFile: SendFile = other.SendFile.Clone(); break;
                case MessageOneofCase.SendText: SendText = other.SendText.Clone(); break;
                case MessageOneofCase.ByteStreamOpen: ByteStreamOpen = other.ByteStreamOpen.Clone(); break;
                case MessageOneofCase.ByteStreamWrite: ByteStreamWrite = other.ByteStreamWrite.Clone(); break;
                case MessageOneofCase.ByteStreamClose: ByteStreamClose = other.ByteStreamClose.Clone(); break;
                case MessageOneofCase.TextStreamOpen: TextStreamOpen = other.TextStreamOpen.Clone(); break;
                case MessageOneofCase.TextStreamWrite: TextStreamWrite = other.TextStreamWrite.Clone(); break;
                case MessageOneofCase.TextStreamClose: TextStreamClose = other.TextStreamClose.Clone(); break;
                case MessageOneofCase.SendBytes: SendBytes = other.SendBytes.Clone(); break;
                case MessageOneofCase.SetRemoteTrackPublicationQuality: SetRemoteTrackPublicationQuality = other.SetRemoteTrackPublicationQuality.Clone(); break;
                case MessageOneofCase.PublishDataTrack: PublishDataTrack = other.PublishDataTrack.Clone(); break;
                case MessageOneofCase.LocalDataTrackTryPush: LocalDataTrackTryPush = other.LocalDataTrackTryPush.Clone(); break;
                case MessageOneofCase.LocalDataTrackUnpublish: LocalDataTrackUnpublish = other.LocalDataTrackUnpublish.Clone(); break;
                case MessageOneofCase.LocalDataTrackIsPublished: LocalDataTrackIsPublished = other.LocalDataTrackIsPublished.Clone(); break;
                case MessageOneofCase.SubscribeDataTrack: SubscribeDataTrack = other.SubscribeDataTrack.Clone(); break;
                case MessageOneofCase.RemoteDataTrackIsPublished: RemoteDataTrackIsPublished = other.RemoteDataTrackIsPublished.Clone(); break;
                case MessageOneofCase.DataTrackStreamRead: DataTrackStreamRead = other.DataTrackStreamRead.Clone(); break;
                case MessageOneofCase.RemoteDataTrackSetPipelineOptions: RemoteDataTrackSetPipelineOptions = other.RemoteDataTrackSetPipelineOptions.Clone(); break;
                case MessageOneofCase.DefineSchema: DefineSchema = other.DefineSchema.Clone(); break;
                case MessageOneofCase.GetSchema: GetSchema = other.GetSchema.Clone(); break;
                case MessageOneofCase.CaptureEncodedVideoFrame: CaptureEncodedVideoFrame = other.CaptureEncodedVideoFrame.Clone(); break;
                case MessageOneofCase.TakeEncodedVideoSourceFeedback: TakeEncodedVideoSourceFeedback = other.TakeEncodedVideoSourceFeedback.Clone(); break;
                case MessageOneofCase.SimulateScenario: SimulateScenario = other.SimulateScenario.Clone(); break;
                case MessageOneofCase.NewPlatformAudio: NewPlatformAudio = other.NewPlatformAudio.Clone(); break;
                case MessageOneofCase.GetAudioDevices: GetAudioDevices = other.GetAudioDevices.Clone(); break;
                case MessageOneofCase.SetRecordingDevice: SetRecordingDevice = other.SetRecordingDevice.Clone(); break;
                case MessageOneofCase.SetPlayoutDevice: SetPlayoutDevice = other.SetPlayoutDevice.Clone(); break;
                case MessageOneofCase.StartRecording: StartRecording = other.StartRecording.Clone(); break;
                case MessageOneofCase.StopRecording: StopRecording = other.StopRecording.Clone(); break;
                case MessageOneofCase.ReadyForRoomEvent: ReadyForRoomEvent = other.ReadyForRoomEvent.Clone(); break;
                case MessageOneofCase.NewCaptureSource: NewCaptureSource = other.NewCaptureSource.Clone(); break;
                case MessageOneofCase.StartCapture: StartCapture = other.StartCapture.Clone(); break;
                // Because each branch ends in break and the cases are distinct, at most one
                // Clone() runs, which matches the oneof rule that at most one response is set.
                case MessageOneofCase.StopCapture: StopCapture = other.StopCapture.Clone(); break;
            }
            // Unknown fields are copied after the switch, independent of which case was active, so
            // a source holding only unrecognised fields still yields a copy that carries them.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Delegates to the copy constructor, so Clone returns a new instance with its own copy of
        /// the active response and of the unknown fields.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public FfiResponse Clone() => new FfiResponse(this);

        /// <summary>
        /// Each typed property below follows one pattern, shown here for Dispose: the getter
        /// filters by messageCase_ and the setter stores and tags in one step.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DisposeResponse Dispose
        {
            // Returns null both when nothing is set and when a different response is active; for
            // example, after Connect is assigned, reading Dispose gives null without throwing.
            get => messageCase_ == MessageOneofCase.Dispose ? (DisposeResponse)message_ : null;
            // A non-null value replaces whatever response was held. A null value sets the case to
            // None whatever case was active, so Connect = x followed by Dispose = null leaves the
            // message empty and Connect now returns null.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Dispose; }
        }

        /// <summary>
        /// Assigning here while Dispose is active discards the Dispose response: message_ is
        /// overwritten and messageCase_ becomes Connect.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ConnectResponse Connect
        {
            // The cast cannot fail on a value stored by the setter, because messageCase_ is only
            // set to Connect in the same statement that stores a ConnectResponse in message_.
            get => messageCase_ == MessageOneofCase.Connect ? (ConnectResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Connect; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DisconnectResponse Disconnect
        {
            // Reading a property never changes state, so callers can probe several properties, or
            // switch on MessageCase, to find the active response.
            get => messageCase_ == MessageOneofCase.Disconnect ? (DisconnectResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Disconnect; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public PublishTrackResponse PublishTrack
        {
            get => messageCase_ == MessageOneofCase.PublishTrack ? (PublishTrackResponse)message_ : null;
            // A caller that only knows it expects a PublishTrack reply can test this property for
            // null instead of checking MessageCase first.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishTrack; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public UnpublishTrackResponse UnpublishTrack
        {
            get => messageCase_ == MessageOneofCase.UnpublishTrack ? (UnpublishTrackResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.UnpublishTrack; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public PublishDataResponse PublishData
        {
            get => messageCase_ == MessageOneofCase.PublishData ? (PublishDataResponse)message_ : null;
            // Storing a PublishDataResponse sets both fields at once; nothing checks whether
            // another case was already set, so the last assignment always wins.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishData; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public SetSubscribedResponse SetSubscribed
        {
            get => messageCase_ == MessageOneofCase.SetSubscribed ? (SetSubscribedResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetSubscribed; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public SetLocalMetadataResponse SetLocalMetadata
        {
            get => messageCase_ == MessageOneofCase.SetLocalMetadata ? (SetLocalMetadataResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalMetadata; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public SetLocalNameResponse SetLocalName
        {
            get => messageCase_ == MessageOneofCase.SetLocalName ? (SetLocalNameResponse)message_ : null;
            // The same instance that was assigned is returned by the getter; the setter stores the
            // reference and takes no copy.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalName; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public SetLocalAttributesResponse SetLocalAttributes
        {
            get => messageCase_ == MessageOneofCase.SetLocalAttributes ? (SetLocalAttributesResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalAttributes; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public GetSessionStatsResponse GetSessionStats
        {
            get => messageCase_ == MessageOneofCase.GetSessionStats ? (GetSessionStatsResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.GetSessionStats; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public PublishTranscriptionResponse PublishTranscription
        {
            get => messageCase_ == MessageOneofCase.PublishTranscription ? (PublishTranscriptionResponse)message_ : null;
            // Reading PublishTranscription while, say, PublishSipDtmf is active returns null, even
            // though message_ is non-null at that time.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishTranscription; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public PublishSipDtmfResponse PublishSipDtmf
        {
            get => messageCase_ == MessageOneofCase.PublishSipDtmf ? (PublishSipDtmfResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishSipDtmf; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public CreateVideoTrackResponse CreateVideoTrack
        {
            get => messageCase_ == MessageOneofCase.CreateVideoTrack ? (CreateVideoTrackResponse)message_ : null;
            // Setting CreateVideoTrack to null clears the whole oneof, including a
            // CreateAudioTrack or any other response held at that moment.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CreateVideoTrack; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public CreateAudioTrackResponse CreateAudioTrack
        {
            get => messageCase_ == MessageOneofCase.CreateAudioTrack ? (CreateAudioTrackResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CreateAudioTrack; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public LocalTrackMuteResponse LocalTrackMute
        {
            get => messageCase_ == MessageOneofCase.LocalTrackMute ? (LocalTrackMuteResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackMute; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public EnableRemoteTrackResponse EnableRemoteTrack
        {
            get => messageCase_ == MessageOneofCase.EnableRemoteTrack ? (EnableRemoteTrackResponse)message_ : null;
            // Field number 18 gives this case the two-byte tag (18 << 3) | 2 = 146, encoded as
            // 0x92 0x01.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.EnableRemoteTrack; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public GetStatsResponse GetStats
        {
            get => messageCase_ == MessageOneofCase.GetStats ? (GetStatsResponse)message_ : null;
            // Like every accessor here, the getter is a pure check of messageCase_ followed by a
            // cast, so its cost does not depend on how many cases the oneof has.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.GetStats; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public SetTrackSubscriptionPermissionsResponse SetTrackSubscriptionPermissions
        {
            get => messageCase_ == MessageOneofCase.SetTrackSubscriptionPermissions ? (SetTrackSubscriptionPermissionsResponse)message_ : null;
            // The property behaves like its neighbours even though its field number is 47; the
            // case enum, not the number, drives the getter and setter.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetTrackSubscriptionPermissions; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public NewVideoStreamResponse NewVideoStream
        {
            get => messageCase_ == MessageOneofCase.NewVideoStream ? (NewVideoStreamResponse)message_ : null;
            // After the copy constructor runs, this property on the copy returns a clone of the
            // source's NewVideoStreamResponse, not the same object.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewVideoStream; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public NewVideoSourceResponse NewVideoSource
        {
            get => messageCase_ == MessageOneofCase.NewVideoSource ? (NewVideoSourceResponse)message_ : null;
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewVideoSource; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public CaptureVideoFrameResponse CaptureVideoFrame
        {
            get => messageCase_ == MessageOneofCase.CaptureVideoFrame ? (CaptureVideoFrameResponse)message_ : null;
            // Assigning a CaptureVideoFrameResponse here replaces any earlier response; assigning
            // null empties the message, so MessageCase reports None afterwards.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CaptureVideoFrame; }
        }
    }
}
