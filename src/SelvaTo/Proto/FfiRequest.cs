/*
 * FfiRequest is a protobuf message built around one oneof, named message, which holds at most one
 * of 90 nested request messages numbered 2 to 91. All alternatives share the object slot message_
 * and the tag messageCase_, whose enum values equal the wire field numbers. Each typed property
 * returns the slot only when the tag matches, and sets slot and tag together. So assigning one
 * alternative replaces the previous one, and assigning null empties the oneof. The copy
 * constructor switches on the source tag, clones just that alternative, then copies unknown
 * fields; Clone runs it, while Parser and Descriptor connect the type to the protobuf runtime.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SelvaTo.Proto {
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class FfiRequest : pb::IMessage<FfiRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Keeps fields read from input whose numbers match none of the alternatives below. The copy
    /// constructor duplicates this set after the oneof, so a copy carries the same unrecognized
    /// data as its source.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser for reading FfiRequest instances from protobuf input; it returns the one
    /// static _parser instance, so all reads go through the same object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<FfiRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Static descriptor of this message, which the protobuf reflection API uses to look fields up
    /// by number or name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 binds this class to the first message type in FfiReflection's file descriptor; if
      // message order in that descriptor changed, this index would hand out another message's
      // metadata.
      get { return global::SelvaTo.Proto.FfiReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage.Descriptor implementation, so code holding only the interface reaches the
    /// same static descriptor without knowing the concrete type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// A new instance has messageCase_ at None and message_ null, so MessageCase reports None and
    /// every typed property reads null until one of them is assigned.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FfiRequest() {
    }

    /// <summary>
    /// Builds a deep copy of other; other must not be null, since its MessageCase is read straight
    /// away.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FfiRequest(FfiRequest other) : this() {
      // Only the branch for the source's active alternative runs, and every enum member except
      // None has one. For None nothing is assigned and the copy stays empty. Each branch assigns
      // through the typed setter, which writes message_ and messageCase_ together, so the copy's
      // tag always matches what it holds.
      switch (other.MessageCase) {
        case MessageOneofCase.Dispose:
          // Clone gives the copy its own DisposeRequest, so later edits to the nested request on
          // either message do not show up on the other.
          Dispose = other.Dispose.Clone();
          break;
        case MessageOneofCase.Connect:
          // Example: if other holds a ConnectRequest, its MessageCase is Connect and this branch
          // clones it. Afterwards this.MessageCase is Connect, and this.Connect and other.Connect
          // are distinct objects with equal content.
          Connect = other.Connect.Clone();
          break;
        case MessageOneofCase.Disconnect:
          Disconnect = other.Disconnect.Clone();
          break;
        case MessageOneofCase.PublishTrack:
          PublishTrack = other.PublishTrack.Clone();
          break;
        case MessageOneofCase.UnpublishTrack:
          UnpublishTrack = other.UnpublishTrack.Clone();
          break;
        case MessageOneofCase.PublishData:
          PublishData = other.PublishData.Clone();
          break;
        case MessageOneofCase.SetSubscribed:
          SetSubscribed = other.SetSubscribed.Clone();
          break;
        case MessageOneofCase.SetLocalMetadata:
          SetLocalMetadata = other.SetLocalMetadata.Clone();
          break;
        case MessageOneofCase.SetLocalName:
          SetLocalName = other.SetLocalName.Clone();
          break;
        case MessageOneofCase.SetLocalAttributes:
          SetLocalAttributes = other.SetLocalAttributes.Clone();
          break;
        case MessageOneofCase.GetSessionStats:
          GetSessionStats = other.GetSessionStats.Clone();
          break;
        case MessageOneofCase.PublishTranscription:
          PublishTranscription = other.PublishTranscription.Clone();
          break;
        case MessageOneofCase.PublishSipDtmf:
          PublishSipDtmf = other.PublishSipDtmf.Clone();
          break;
        case MessageOneofCase.CreateVideoTrack:
          CreateVideoTrack = other.CreateVideoTrack.Clone();
          break;
        case MessageOneofCase.CreateAudioTrack:
          CreateAudioTrack = other.CreateAudioTrack.Clone();
          break;
        case MessageOneofCase.LocalTrackMute:
          LocalTrackMute = other.LocalTrackMute.Clone();
          break;
        case MessageOneofCase.EnableRemoteTrack:
          EnableRemoteTrack = other.EnableRemoteTrack.Clone();
          break;
        case MessageOneofCase.GetStats:
          GetStats = other.GetStats.Clone();
          break;
        case MessageOneofCase.SetTrackSubscriptionPermissions:
          // Case order has no effect on the result, because each enum value is matched exactly;
          // this case sits here although its value, 48, is larger than the 20 of the next case.
          SetTrackSubscriptionPermissions = other.SetTrackSubscriptionPermissions.Clone();
          break;
        case MessageOneofCase.NewVideoStream:
          NewVideoStream = other.NewVideoStream.Clone();
          break;
        case MessageOneofCase.NewVideoSource:
          NewVideoSource = other.NewVideoSource.Clone();
          break;
        case MessageOneofCase.CaptureVideoFrame:
          CaptureVideoFrame = other.CaptureVideoFrame.Clone();
          break;
        case MessageOneofCase.VideoConvert:
          VideoConvert = other.VideoConvert.Clone();
          break;
        case MessageOneofCase.VideoStreamFromParticipant:
          VideoStreamFromParticipant = other.VideoStreamFromParticipant.Clone();
          break;
        case MessageOneofCase.NewAudioStream:
          NewAudioStream = other.NewAudioStream.Clone();
          break;
        case MessageOneofCase.NewAudioSource:
          NewAudioSource = other.NewAudioSource.Clone();
          break;
        case MessageOneofCase.CaptureAudioFrame:
          CaptureAudioFrame = other.CaptureAudioFrame.Clone();
          break;
        case MessageOneofCase.ClearAudioBuffer:
          ClearAudioBuffer = other.ClearAudioBuffer.Clone();
          break;
        case MessageOneofCase.NewAudioResampler:
          NewAudioResampler = other.NewAudioResampler.Clone();
          break;
        case MessageOneofCase.RemixAndResample:
          RemixAndResample = other.RemixAndResample.Clone();
          break;
        case MessageOneofCase.E2Ee:
          E2Ee = other.E2Ee.Clone();
          break;
        case MessageOneofCase.AudioStreamFromParticipant:
          AudioStreamFromParticipant = other.AudioStreamFromParticipant.Clone();
          break;
        case MessageOneofCase.NewSoxResampler:
          NewSoxResampler = other.NewSoxResampler.Clone();
          break;
        case MessageOneofCase.PushSoxResampler:
          PushSoxResampler = other.PushSoxResampler.Clone();
          break;
        case MessageOneofCase.FlushSoxResampler:
          FlushSoxResampler = other.FlushSoxResampler.Clone();
          break;
        case MessageOneofCase.SendChatMessage:
          SendChatMessage = other.SendChatMessage.Clone();
          break;
        case MessageOneofCase.EditChatMessage:
          EditChatMessage = other.EditChatMessage.Clone();
          break;
        case MessageOneofCase.PerformRpc:
          PerformRpc = other.PerformRpc.Clone();
          break;
        case MessageOneofCase.RegisterRpcMethod:
          RegisterRpcMethod = other.RegisterRpcMethod.Clone();
          break;
        case MessageOneofCase.UnregisterRpcMethod:
          UnregisterRpcMethod = other.UnregisterRpcMethod.Clone();
          break;
        case MessageOneofCase.RpcMethodInvocationResponse:
          RpcMethodInvocationResponse = other.RpcMethodInvocationResponse.Clone();
          break;
        case MessageOneofCase.EnableRemoteTrackPublication:
          EnableRemoteTrackPublication = other.EnableRemoteTrackPublication.Clone();
          break;
        case MessageOneofCase.UpdateRemoteTrackPublicationDimension:
          UpdateRemoteTrackPublicationDimension = other.UpdateRemoteTrackPublicationDimension.Clone();
          break;
        case MessageOneofCase.SendStreamHeader:
          SendStreamHeader = other.SendStreamHeader.Clone();
          break;
        case MessageOneofCase.SendStreamChunk:
          SendStreamChunk = other.SendStreamChunk.Clone();
          break;
        case MessageOneofCase.SendStreamTrailer:
          SendStreamTrailer = other.SendStreamTrailer.Clone();
          break;
        case MessageOneofCase.SetDataChannelBufferedAmountLowThreshold:
          SetDataChannelBufferedAmountLowThreshold = other.SetDataChannelBufferedAmountLowThreshold.Clone();
          break;
        case MessageOneofCase.LoadAudioFilterPlugin:
          LoadAudioFilterPlugin = other.LoadAudioFilterPlugin.Clone();
          break;
        case MessageOneofCase.NewApm:
          NewApm = other.NewApm.Clone();
          break;
        case MessageOneofCase.ApmProcessStream:
          ApmProcessStream = other.ApmProcessStream.Clone();
          break;
        case MessageOneofCase.ApmProcessReverseStream:
          ApmProcessReverseStream = other.ApmProcessReverseStream.Clone();
          break;
        case MessageOneofCase.ApmSetStreamDelay:
          ApmSetStreamDelay = other.ApmSetStreamDelay.Clone();
          break;
        case MessageOneofCase.ByteReadIncremental:
          // The read, write and stream cases from here on use the same clone-and-assign step; no
          // branch looks inside the nested request it copies.
          ByteReadIncremental = other.ByteReadIncremental.Clone();
          break;
        case MessageOneofCase.ByteReadAll:
          ByteReadAll = other.ByteReadAll.Clone();
          break;
        case MessageOneofCase.ByteWriteToFile:
          ByteWriteToFile = other.ByteWriteToFile.Clone();
          break;
        case MessageOneofCase.TextReadIncremental:
          TextReadIncremental = other.TextReadIncremental.Clone();
          break;
        case MessageOneofCase.TextReadAll:
          TextReadAll = other.TextReadAll.Clone();
          break;
        case MessageOneofCase.SendFile:
          SendFile = other.SendFile.Clone();
          break;
        case MessageOneofCase.SendText:
          SendText = other.SendText.Clone();
          break;
        case MessageOneofCase.ByteStreamOpen:
          ByteStreamOpen = other.ByteStreamOpen.Clone();
          break;
        case MessageOneofCase.ByteStreamWrite:
          ByteStreamWrite = other.ByteStreamWrite.Clone();
          break;
        case MessageOneofCase.ByteStreamClose:
          ByteStreamClose = other.ByteStreamClose.Clone();
          break;
        case MessageOneofCase.TextStreamOpen:
          TextStreamOpen = other.TextStreamOpen.Clone();
          break;
        case MessageOneofCase.TextStreamWrite:
          TextStreamWrite = other.TextStreamWrite.Clone();
          break;
        case MessageOneofCase.TextStreamClose:
          TextStreamClose = other.TextStreamClose.Clone();
          break;
        case MessageOneofCase.SendBytes:
          SendBytes = other.SendBytes.Clone();
          break;
        case MessageOneofCase.SetRemoteTrackPublicationQuality:
          SetRemoteTrackPublicationQuality = other.SetRemoteTrackPublicationQuality.Clone();
          break;
        case MessageOneofCase.PublishDataTrack:
          PublishDataTrack = other.PublishDataTrack.Clone();
          break;
        case MessageOneofCase.LocalDataTrackTryPush:
          LocalDataTrackTryPush = other.LocalDataTrackTryPush.Clone();
          break;
        case MessageOneofCase.LocalDataTrackUnpublish:
          LocalDataTrackUnpublish = other.LocalDataTrackUnpublish.Clone();
          break;
        case MessageOneofCase.LocalDataTrackIsPublished:
          LocalDataTrackIsPublished = other.LocalDataTrackIsPublished.Clone();
          break;
        case MessageOneofCase.SubscribeDataTrack:
          SubscribeDataTrack = other.SubscribeDataTrack.Clone();
          break;
        case MessageOneofCase.RemoteDataTrackIsPublished:
          RemoteDataTrackIsPublished = other.RemoteDataTrackIsPublished.Clone();
          break;
        case MessageOneofCase.DataTrackStreamRead:
          DataTrackStreamRead = other.DataTrackStreamRead.Clone();
          break;
        case MessageOneofCase.RemoteDataTrackSetPipelineOptions:
          // RemoteDataTrackSetPipelineOptions has value 84 yet is copied before SimulateScenario,
          // which is 76; the case order only mirrors the enum's declaration order.
          RemoteDataTrackSetPipelineOptions = other.RemoteDataTrackSetPipelineOptions.Clone();
          break;
        case MessageOneofCase.DefineSchema:
          DefineSchema = other.DefineSchema.Clone();
          break;
        case MessageOneofCase.GetSchema:
          GetSchema = other.GetSchema.Clone();
          break;
        case MessageOneofCase.CaptureEncodedVideoFrame:
          CaptureEncodedVideoFrame = other.CaptureEncodedVideoFrame.Clone();
          break;
        case MessageOneofCase.TakeEncodedVideoSourceFeedback:
          TakeEncodedVideoSourceFeedback = other.TakeEncodedVideoSourceFeedback.Clone();
          break;
        case MessageOneofCase.SimulateScenario:
          SimulateScenario = other.SimulateScenario.Clone();
          break;
        case MessageOneofCase.NewPlatformAudio:
          NewPlatformAudio = other.NewPlatformAudio.Clone();
          break;
        case MessageOneofCase.GetAudioDevices:
          GetAudioDevices = other.GetAudioDevices.Clone();
          break;
        case MessageOneofCase.SetRecordingDevice:
          SetRecordingDevice = other.SetRecordingDevice.Clone();
          break;
        case MessageOneofCase.SetPlayoutDevice:
          SetPlayoutDevice = other.SetPlayoutDevice.Clone();
          break;
        case MessageOneofCase.StartRecording:
          StartRecording = other.StartRecording.Clone();
          break;
        case MessageOneofCase.StopRecording:
          StopRecording = other.StopRecording.Clone();
          break;
        case MessageOneofCase.ReadyForRoomEvent:
          ReadyForRoomEvent = other.ReadyForRoomEvent.Clone();
          break;
        case MessageOneofCase.NewCaptureSource:
          // NewCaptureSource (91) comes before StartCapture (89) and StopCapture (90), again
          // following declaration order rather than number.
          NewCaptureSource = other.NewCaptureSource.Clone();
          break;
        case MessageOneofCase.StartCapture:
          StartCapture = other.StartCapture.Clone();
          break;
        case MessageOneofCase.StopCapture:
          StopCapture = other.StopCapture.Clone();
          // A new alternative needs its own case here. Without one, copying a message that holds
          // it would pass through the switch untouched and leave the copy with MessageCase None.
          break;
      }

      // Unknown fields are copied after the oneof and independently of it, so data kept from input
      // but not mapped to any property stays on the copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public FfiRequest Clone() {
      // Runs the copy constructor on this instance, so the result shares no nested request object
      // with the original.
      return new FfiRequest(this);
    }

    /// <summary>Field number for the "dispose" field.</summary>
    public const int DisposeFieldNumber = 2;
    /// <summary>
    /// Dispose, like each alternative after it, reads the single message_ slot; it exposes that
    /// slot typed as DisposeRequest only while messageCase_ says Dispose.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.DisposeRequest Dispose {
      // The setter below stores a DisposeRequest together with the Dispose tag, so the cast
      // matches what it stored; any other tag returns null without casting at all.
      get { return messageCase_ == MessageOneofCase.Dispose ? (global::SelvaTo.Proto.DisposeRequest) message_ : null; }
      set {
        message_ = value;
        // Assigning null clears the whole oneof, not just this alternative. With Connect active,
        // Dispose = null still sets message_ to null and the tag to None, so Connect then reads
        // null too.
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Dispose;
      }
    }

    /// <summary>Field number for the "connect" field.</summary>
    public const int ConnectFieldNumber = 3;
    /// <summary>
    /// Connect uses the same shared slot; assigning a ConnectRequest replaces whatever alternative
    /// was held before, with no check or error.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.ConnectRequest Connect {
      get { return messageCase_ == MessageOneofCase.Connect ? (global::SelvaTo.Proto.ConnectRequest) message_ : null; }
      set {
        message_ = value;
        // Example: after Dispose = d and then Connect = c, message_ is c and the tag is Connect.
        // Dispose now returns null, MessageCase reports Connect, and d is no longer referenced by
        // this message.
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Connect;
      }
    }

    /// <summary>Field number for the "disconnect" field.</summary>
    public const int DisconnectFieldNumber = 4;
    /// <summary>
    /// Reading Disconnect while the tag names another alternative gives null rather than an
    /// exception, so switching on MessageCase tells in one step which property holds the request.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.DisconnectRequest Disconnect {
      get { return messageCase_ == MessageOneofCase.Disconnect ? (global::SelvaTo.Proto.DisconnectRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Disconnect;
      }
    }

    /// <summary>Field number for the "publish_track" field.</summary>
    public const int PublishTrackFieldNumber = 5;
    /// <summary>
    /// The setter stores the given reference without copying it. Later changes made through the
    /// caller's PublishTrackRequest variable are therefore visible through this message's
    /// PublishTrack.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.PublishTrackRequest PublishTrack {
      get { return messageCase_ == MessageOneofCase.PublishTrack ? (global::SelvaTo.Proto.PublishTrackRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishTrack;
      }
    }

    /// <summary>Field number for the "unpublish_track" field.</summary>
    public const int UnpublishTrackFieldNumber = 6;
    /// <summary>
    /// Assigning UnpublishTrack twice just swaps the stored reference; the tag stays UnpublishTrack
    /// and the earlier request is dropped from this message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.UnpublishTrackRequest UnpublishTrack {
      get { return messageCase_ == MessageOneofCase.UnpublishTrack ? (global::SelvaTo.Proto.UnpublishTrackRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.UnpublishTrack;
      }
    }

    /// <summary>Field number for the "publish_data" field.</summary>
    public const int PublishDataFieldNumber = 7;
    /// <summary>
    /// The getter does one enum comparison and one reference cast and allocates nothing; repeated
    /// reads return the same object each time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.PublishDataRequest PublishData {
      get { return messageCase_ == MessageOneofCase.PublishData ? (global::SelvaTo.Proto.PublishDataRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishData;
      }
    }

    /// <summary>Field number for the "set_subscribed" field.</summary>
    public const int SetSubscribedFieldNumber = 8;
    /// <summary>
    /// Through these setters a null value turns the tag to None. So SetSubscribed is non-null
    /// exactly when MessageCase is SetSubscribed, and either test gives the same answer.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.SetSubscribedRequest SetSubscribed {
      get { return messageCase_ == MessageOneofCase.SetSubscribed ? (global::SelvaTo.Proto.SetSubscribedRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetSubscribed;
      }
    }

    /// <summary>Field number for the "set_local_metadata" field.</summary>
    public const int SetLocalMetadataFieldNumber = 9;
    /// <summary>
    /// Assigning the SetLocalMetadataRequest taken from another FfiRequest makes both messages
    /// point at one object; clone it first if the two must change separately.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.SetLocalMetadataRequest SetLocalMetadata {
      get { return messageCase_ == MessageOneofCase.SetLocalMetadata ? (global::SelvaTo.Proto.SetLocalMetadataRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalMetadata;
      }
    }

    /// <summary>Field number for the "set_local_name" field.</summary>
    public const int SetLocalNameFieldNumber = 10;
    /// <summary>
    /// A message can never report SetLocalName and SetLocalMetadata at the same time, because both
    /// properties read the one tag and the one slot.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.SetLocalNameRequest SetLocalName {
      get { return messageCase_ == MessageOneofCase.SetLocalName ? (global::SelvaTo.Proto.SetLocalNameRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalName;
      }
    }

    /// <summary>Field number for the "set_local_attributes" field.</summary>
    public const int SetLocalAttributesFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.SetLocalAttributesRequest SetLocalAttributes {
      get { return messageCase_ == MessageOneofCase.SetLocalAttributes ? (global::SelvaTo.Proto.SetLocalAttributesRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetLocalAttributes;
      }
    }

    /// <summary>Field number for the "get_session_stats" field.</summary>
    public const int GetSessionStatsFieldNumber = 12;
    /// <summary>
    /// GetSessionStats follows the same pattern: its number, 12, is also the value of
    /// MessageOneofCase.GetSessionStats, and that value is what the setter writes into
    /// messageCase_.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.GetSessionStatsRequest GetSessionStats {
      get { return messageCase_ == MessageOneofCase.GetSessionStats ? (global::SelvaTo.Proto.GetSessionStatsRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.GetSessionStats;
      }
    }

    /// <summary>Field number for the "publish_transcription" field.</summary>
    public const int PublishTranscriptionFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.PublishTranscriptionRequest PublishTranscription {
      get { return messageCase_ == MessageOneofCase.PublishTranscription ? (global::SelvaTo.Proto.PublishTranscriptionRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishTranscription;
      }
    }

    /// <summary>Field number for the "publish_sip_dtmf" field.</summary>
    public const int PublishSipDtmfFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.PublishSipDtmfRequest PublishSipDtmf {
      get { return messageCase_ == MessageOneofCase.PublishSipDtmf ? (global::SelvaTo.Proto.PublishSipDtmfRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishSipDtmf;
      }
    }

    /// <summary>Field number for the "create_video_track" field.</summary>
    public const int CreateVideoTrackFieldNumber = 15;
    /// <summary>
    /// Switching between two alternatives, for example from CreateAudioTrack to CreateVideoTrack,
    /// needs only the new assignment; clearing the old one first with null is not required.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.CreateVideoTrackRequest CreateVideoTrack {
      get { return messageCase_ == MessageOneofCase.CreateVideoTrack ? (global::SelvaTo.Proto.CreateVideoTrackRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CreateVideoTrack;
      }
    }

    /// <summary>Field number for the "create_audio_track" field.</summary>
    public const int CreateAudioTrackFieldNumber = 16;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.CreateAudioTrackRequest CreateAudioTrack {
      get { return messageCase_ == MessageOneofCase.CreateAudioTrack ? (global::SelvaTo.Proto.CreateAudioTrackRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CreateAudioTrack;
      }
    }

    /// <summary>Field number for the "local_track_mute" field.</summary>
    public const int LocalTrackMuteFieldNumber = 17;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.LocalTrackMuteRequest LocalTrackMute {
      get { return messageCase_ == MessageOneofCase.LocalTrackMute ? (global::SelvaTo.Proto.LocalTrackMuteRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackMute;
      }
    }

    /// <summary>Field number for the "enable_remote_track" field.</summary>
    public const int EnableRemoteTrackFieldNumber = 18;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.EnableRemoteTrackRequest EnableRemoteTrack {
      get { return messageCase_ == MessageOneofCase.EnableRemoteTrack ? (global::SelvaTo.Proto.EnableRemoteTrackRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.EnableRemoteTrack;
      }
    }

    /// <summary>Field number for the "get_stats" field.</summary>
    public const int GetStatsFieldNumber = 19;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.GetStatsRequest GetStats {
      get { return messageCase_ == MessageOneofCase.GetStats ? (global::SelvaTo.Proto.GetStatsRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.GetStats;
      }
    }

    /// <summary>Field number for the "set_track_subscription_permissions" field.</summary>
    public const int SetTrackSubscriptionPermissionsFieldNumber = 48;
    /// <summary>
    /// Its field number is 48 although it is declared between the alternatives numbered 19 and 20;
    /// a field is identified on the wire by its number, so its position in the declarations carries
    /// no meaning.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.SetTrackSubscriptionPermissionsRequest SetTrackSubscriptionPermissions {
      get { return messageCase_ == MessageOneofCase.SetTrackSubscriptionPermissions ? (global::SelvaTo.Proto.SetTrackSubscriptionPermissionsRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetTrackSubscriptionPermissions;
      }
    }

    /// <summary>Field number for the "new_video_stream" field.</summary>
    public const int NewVideoStreamFieldNumber = 20;
    /// <summary>
    /// Numbering resumes at 20 here, right after the out-of-sequence 48 above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.NewVideoStreamRequest NewVideoStream {
      get { return messageCase_ == MessageOneofCase.NewVideoStream ? (global::SelvaTo.Proto.NewVideoStreamRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewVideoStream;
      }
    }

    /// <summary>Field number for the "new_video_source" field.</summary>
    public const int NewVideoSourceFieldNumber = 21;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.NewVideoSourceRequest NewVideoSource {
      get { return messageCase_ == MessageOneofCase.NewVideoSource ? (global::SelvaTo.Proto.NewVideoSourceRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewVideoSource;
      }
    }

    /// <summary>Field number for the "capture_video_frame" field.</summary>
    public const int CaptureVideoFrameFieldNumber = 22;
    /// <summary>
    /// CaptureVideoFrame keeps the same invariant as every property above: the tag is set from the
    /// value just stored, so slot and tag never point at different alternatives after the setter
    /// returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.CaptureVideoFrameRequest CaptureVideoFrame {
      get { return messageCase_ == MessageOneofCase.CaptureVideoFrame ? (global::SelvaTo.Proto.CaptureVideoFrameRequest) message_ : null; }
      set {
        message_ = value;
        messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CaptureVideoFrame;
      }
    }

    /// <summary>
    /// The constants from here on have no summaries but follow the same rule: each equals the
    /// matching MessageOneofCase value. For example, VideoConvertFieldNumber and
    /// MessageOneofCase.VideoConvert are both 23, so (int)MessageCase gives the field number of the
    /// alternative held.
    /// </summary>
    public const int VideoConvertFieldNumber = 23;
    public const int VideoStreamFromParticipantFieldNumber = 24;
    public const int NewAudioStreamFieldNumber = 25;
    public const int NewAudioSourceFieldNumber = 26;
    public const int CaptureAudioFrameFieldNumber = 27;
    public const int ClearAudioBufferFieldNumber = 28;
    public const int NewAudioResamplerFieldNumber = 29;
    public const int RemixAndResampleFieldNumber = 30;
    public const int E2EeFieldNumber = 31;
    public const int AudioStreamFromParticipantFieldNumber = 32;
    public const int NewSoxResamplerFieldNumber = 33;
    public const int PushSoxResamplerFieldNumber = 34;
    public const int FlushSoxResamplerFieldNumber = 35;
    public const int SendChatMessageFieldNumber = 36;
    public const int EditChatMessageFieldNumber = 37;
    public const int PerformRpcFieldNumber = 38;
    public const int RegisterRpcMethodFieldNumber = 39;
    public const int UnregisterRpcMethodFieldNumber = 40;
    public const int RpcMethodInvocationResponseFieldNumber = 41;
    public const int EnableRemoteTrackPublicationFieldNumber = 42;
    public const int UpdateRemoteTrackPublicationDimensionFieldNumber = 43;
    public const int SendStreamHeaderFieldNumber = 44;
    public const int SendStreamChunkFieldNumber = 45;
    public const int SendStreamTrailerFieldNumber = 46;
    public const int SetDataChannelBufferedAmountLowThresholdFieldNumber = 47;
    /// <summary>
    /// This run skips 48, because that number belongs to
    /// SetTrackSubscriptionPermissionsFieldNumber, declared earlier.
    /// </summary>
    public const int LoadAudioFilterPluginFieldNumber = 49;
    public const int NewApmFieldNumber = 50;
    public const int ApmProcessStreamFieldNumber = 51;
    public const int ApmProcessReverseStreamFieldNumber = 52;
    public const int ApmSetStreamDelayFieldNumber = 53;
    public const int ByteReadIncrementalFieldNumber = 54;
    public const int ByteReadAllFieldNumber = 55;
    public const int ByteWriteToFileFieldNumber = 56;
    public const int TextReadIncrementalFieldNumber = 57;
    public const int TextReadAllFieldNumber = 58;
    public const int SendFileFieldNumber = 59;
    public const int SendTextFieldNumber = 60;
    public const int ByteStreamOpenFieldNumber = 61;
    public const int ByteStreamWriteFieldNumber = 62;
    public const int ByteStreamCloseFieldNumber = 63;
    public const int TextStreamOpenFieldNumber = 64;
    public const int TextStreamWriteFieldNumber = 65;
    public const int TextStreamCloseFieldNumber = 66;
    public const int SendBytesFieldNumber = 67;
    public const int SetRemoteTrackPublicationQualityFieldNumber = 68;
    public const int PublishDataTrackFieldNumber = 69;
    public const int LocalDataTrackTryPushFieldNumber = 70;
    public const int LocalDataTrackUnpublishFieldNumber = 71;
    public const int LocalDataTrackIsPublishedFieldNumber = 72;
    public const int SubscribeDataTrackFieldNumber = 73;
    public const int RemoteDataTrackIsPublishedFieldNumber = 74;
    public const int DataTrackStreamReadFieldNumber = 75;
    /// <summary>
    /// The run jumps from 75 to 84 here; 76 through 83 appear further down with SimulateScenario
    /// and its neighbours, so these five values come before them only in declaration order.
    /// </summary>
    public const int RemoteDataTrackSetPipelineOptionsFieldNumber = 84;
    public const int DefineSchemaFieldNumber = 85;
    public const int GetSchemaFieldNumber = 86;
    public const int CaptureEncodedVideoFrameFieldNumber = 87;
    public const int TakeEncodedVideoSourceFeedbackFieldNumber = 88;
    /// <summary>
    /// 76 to 83 fill the gap left between DataTrackStreamRead at 75 and
    /// RemoteDataTrackSetPipelineOptions at 84.
    /// </summary>
    public const int SimulateScenarioFieldNumber = 76;
    public const int NewPlatformAudioFieldNumber = 77;
    public const int GetAudioDevicesFieldNumber = 78;
    public const int SetRecordingDeviceFieldNumber = 79;
    public const int SetPlayoutDeviceFieldNumber = 80;
    public const int StartRecordingFieldNumber = 81;
    public const int StopRecordingFieldNumber = 82;
    public const int ReadyForRoomEventFieldNumber = 83;
    /// <summary>
    /// 91 is declared before 89 and 90; taken together, the constants cover each number from 2 to
    /// 91 exactly once.
    /// </summary>
    public const int NewCaptureSourceFieldNumber = 91;
    public const int StartCaptureFieldNumber = 89;
    public const int StopCaptureFieldNumber = 90;

    /// <summary>
    /// Holds whichever alternative is set, typed as object so one field can carry any of them. Its
    /// meaning depends entirely on messageCase_, and every setter shown writes both in one step.
    /// </summary>
    private object message_;
    /// <summary>Enum of possible cases for the "message" oneof.</summary>
    public enum MessageOneofCase {
      /// <summary>
      /// None is 0, the enum default, and 0 is not a valid protobuf field number, so it cannot
      /// clash with any real alternative.
      /// </summary>
      None = 0,
      /// <summary>
      /// Values start at 2; no member uses field number 1.
      /// </summary>
      Dispose = 2,
      Connect = 3,
      Disconnect = 4,
      PublishTrack = 5,
      UnpublishTrack = 6,
      PublishData = 7,
      SetSubscribed = 8,
      SetLocalMetadata = 9,
      SetLocalName = 10,
      SetLocalAttributes = 11,
      GetSessionStats = 12,
      PublishTranscription = 13,
      PublishSipDtmf = 14,
      CreateVideoTrack = 15,
      CreateAudioTrack = 16,
      LocalTrackMute = 17,
      EnableRemoteTrack = 18,
      GetStats = 19,
      /// <summary>
      /// Enum values are field numbers, not positions: this member is 48 though declared between 19
      /// and 20. Code that indexed an array by declaration position instead of by value would pick
      /// the wrong entry.
      /// </summary>
      SetTrackSubscriptionPermissions = 48,
      NewVideoStream = 20,
      NewVideoSource = 21,
      CaptureVideoFrame = 22,
      VideoConvert = 23,
      VideoStreamFromParticipant = 24,
      NewAudioStream = 25,
      NewAudioSource = 26,
      CaptureAudioFrame = 27,
      ClearAudioBuffer = 28,
      NewAudioResampler = 29,
      RemixAndResample = 30,
      E2Ee = 31,
      AudioStreamFromParticipant = 32,
      NewSoxResampler = 33,
      PushSoxResampler = 34,
      FlushSoxResampler = 35,
      SendChatMessage = 36,
      EditChatMessage = 37,
      PerformRpc = 38,
      RegisterRpcMethod = 39,
      UnregisterRpcMethod = 40,
      RpcMethodInvocationResponse = 41,
      EnableRemoteTrackPublication = 42,
      UpdateRemoteTrackPublicationDimension = 43,
      SendStreamHeader = 44,
      SendStreamChunk = 45,
      SendStreamTrailer = 46,
      SetDataChannelBufferedAmountLowThreshold = 47,
      LoadAudioFilterPlugin = 49,
      NewApm = 50,
      ApmProcessStream = 51,
      ApmProcessReverseStream = 52,
      ApmSetStreamDelay = 53,
      ByteReadIncremental = 54,
      ByteReadAll = 55,
      ByteWriteToFile = 56,
      TextReadIncremental = 57,
      TextReadAll = 58,
      SendFile = 59,
      SendText = 60,
      ByteStreamOpen = 61,
      ByteStreamWrite = 62,
      ByteStreamClose = 63,
      TextStreamOpen = 64,
      TextStreamWrite = 65,
      TextStreamClose = 66,
      SendBytes = 67,
      SetRemoteTrackPublicationQuality = 68,
      PublishDataTrack = 69,
      LocalDataTrackTryPush = 70,
      LocalDataTrackUnpublish = 71,
      LocalDataTrackIsPublished = 72,
      SubscribeDataTrack = 73,
      RemoteDataTrackIsPublished = 74,
      DataTrackStreamRead = 75,
      /// <summary>
      /// 84 to 88 are declared before 76 to 83, matching the order of the constants above.
      /// </summary>
      RemoteDataTrackSetPipelineOptions = 84,
      DefineSchema = 85,
      GetSchema = 86,
      CaptureEncodedVideoFrame = 87,
      TakeEncodedVideoSourceFeedback = 88,
      SimulateScenario = 76,
      NewPlatformAudio = 77,
      GetAudioDevices = 78,
      SetRecordingDevice = 79,
      SetPlayoutDevice = 80,
      StartRecording = 81,
      StopRecording = 82,
      ReadyForRoomEvent = 83,
      /// <summary>
      /// NewCaptureSource is 91 and is declared before 89 and 90. Across the enum there are 90
      /// alternatives besides None, numbered 2 through 91 with no gaps.
      /// </summary>
      NewCaptureSource = 91,
      StartCapture = 89,
      StopCapture = 90,
    }
    /// <summary>
    /// Starts at None, so a fresh message holds nothing until a typed setter moves the tag to its
    /// own case.
    /// </summary>
    private MessageOneofCase messageCase_ = MessageOneofCase.None;
    /// <summary>
    /// MessageCase is read-only; the tag changes only when a typed property is assigned. For
    /// example, after Connect = c it reports Connect, and casting that to int gives 3, the same as
    /// ConnectFieldNumber.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MessageOneofCase MessageCase {
      get { return messageCase_; }
    }
  }
  #endregion
}

#endregion Designer generated code
