/*
 * Merges one request envelope into another. The envelope holds at most one of many request kinds
 * in a single oneof slot. The object overload reads which kind the source carries and makes sure
 * this message holds a request of that same kind, creating an empty one when it does not. It then
 * hands the source's request to that nested message's own MergeFrom and finally folds in the
 * source's unknown fields. The stream overload instead parses wire data directly into this
 * instance through the protobuf runtime. Both overloads change this message in place and return
 * nothing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SelvaTo.Proto {

#region Messages

/// <summary>
/// This is the input of selvato_ffi_request function
/// We can't use Any because we need to be able to support no_std
/// We direclty export the oneof, so it is less verbose on the layer above
/// </summary>
public sealed partial class FfiRequest : pb::IMessage<FfiRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// Combines another request envelope into this one in place. Control goes through a single
    /// switch on the source's active oneof kind. The matching branch makes sure this message has a
    /// nested request of that kind, then calls that nested request's own MergeFrom so the source's
    /// set fields are layered onto it. After the switch, the source's unknown fields are merged
    /// into this message's set. Nothing is returned; the effect is only visible on this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(FfiRequest other) {
      // A null source is treated as an empty merge. The method returns before touching either the
      // oneof slot or the unknown fields, so calling it with null leaves this message exactly as
      // it was.
      if (other == null) {
        return;
      }
      // The branch is picked only by the source's case; this message's current case is not
      // consulted. When the source has no member set, its case matches none of the labels and
      // there is no default branch. The oneof is then left as it is, and only the unknown-field
      // merge after the switch runs.
      switch (other.MessageCase) {
        // Every branch has the same three steps: ensure a target of the source's kind, merge into
        // it, break. A request kind with no branch here is not merged at all. A source carrying
        // such a kind would contribute only its unknown fields, and its request would be lost
        // without any error.
        case MessageOneofCase.Dispose:
          // The target is created on demand because calling MergeFrom through a null property
          // would throw a NullReferenceException. If this message already holds a Dispose request,
          // that existing instance is reused, so its fields are combined with the source's rather
          // than replaced.
          if (Dispose == null) {
            // Under protobuf oneof rules, assigning one member replaces whichever member was set
            // before. If this message held a Connect request, that request is discarded here and
            // the case becomes Dispose; the new target starts with every field at its default.
            Dispose = new global::SelvaTo.Proto.DisposeRequest();
          }
          // Nested merging follows the usual protobuf rules: scalar fields set in the source
          // overwrite the target, repeated fields are appended, and message fields are merged
          // recursively. For example, a target field holding 1 and a source field holding 5 give
          // 5. A field the source leaves at its default keeps the target's value.
          Dispose.MergeFrom(other.Dispose);
          // C# forbids falling through to the next label, so each branch ends with break. No later
          // branch can run, which means at most one nested request is merged per call.
          break;
        case MessageOneofCase.Connect:
          if (Connect == null) {
            Connect = new global::SelvaTo.Proto.ConnectRequest();
          }
          Connect.MergeFrom(other.Connect);
          break;
        case MessageOneofCase.Disconnect:
          if (Disconnect == null) {
            Disconnect = new global::SelvaTo.Proto.DisconnectRequest();
          }
          Disconnect.MergeFrom(other.Disconnect);
          break;
        // The outcome depends on this message's prior case. If it already held a PublishTrack
        // request, the two requests are combined field by field. If it held any other kind or
        // nothing, the result is a copy of the source's PublishTrack fields on a fresh instance.
        case MessageOneofCase.PublishTrack:
          if (PublishTrack == null) {
            PublishTrack = new global::SelvaTo.Proto.PublishTrackRequest();
          }
          PublishTrack.MergeFrom(other.PublishTrack);
          break;
        case MessageOneofCase.UnpublishTrack:
          if (UnpublishTrack == null) {
            UnpublishTrack = new global::SelvaTo.Proto.UnpublishTrackRequest();
          }
          UnpublishTrack.MergeFrom(other.UnpublishTrack);
          break;
        case MessageOneofCase.PublishData:
          if (PublishData == null) {
            PublishData = new global::SelvaTo.Proto.PublishDataRequest();
          }
          PublishData.MergeFrom(other.PublishData);
          break;
        case MessageOneofCase.SetSubscribed:
          if (SetSubscribed == null) {
            SetSubscribed = new global::SelvaTo.Proto.SetSubscribedRequest();
          }
          SetSubscribed.MergeFrom(other.SetSubscribed);
          break;
        case MessageOneofCase.SetLocalMetadata:
          if (SetLocalMetadata == null) {
            SetLocalMetadata = new global::SelvaTo.Proto.SetLocalMetadataRequest();
          }
          SetLocalMetadata.MergeFrom(other.SetLocalMetadata);
          break;
        case MessageOneofCase.SetLocalName:
          if (SetLocalName == null) {
            SetLocalName = new global::SelvaTo.Proto.SetLocalNameRequest();
          }
          SetLocalName.MergeFrom(other.SetLocalName);
          break;
        case MessageOneofCase.SetLocalAttributes:
          if (SetLocalAttributes == null) {
            SetLocalAttributes = new global::SelvaTo.Proto.SetLocalAttributesRequest();
          }
          SetLocalAttributes.MergeFrom(other.SetLocalAttributes);
          break;
        // A source whose member is present but has no fields set still takes this branch. The
        // created target stays empty, yet assigning it alone switches this message's case to
        // GetSessionStats and drops whatever request it held before.
        case MessageOneofCase.GetSessionStats:
          if (GetSessionStats == null) {
            GetSessionStats = new global::SelvaTo.Proto.GetSessionStatsRequest();
          }
          GetSessionStats.MergeFrom(other.GetSessionStats);
          break;
        case MessageOneofCase.PublishTranscription:
          if (PublishTranscription == null) {
            PublishTranscription = new global::SelvaTo.Proto.PublishTranscriptionRequest();
          }
          PublishTranscription.MergeFrom(other.PublishTranscription);
          break;
        case MessageOneofCase.PublishSipDtmf:
          if (PublishSipDtmf == null) {
            PublishSipDtmf = new global::SelvaTo.Proto.PublishSipDtmfRequest();
          }
          PublishSipDtmf.MergeFrom(other.PublishSipDtmf);
          break;
        case MessageOneofCase.CreateVideoTrack:
          if (CreateVideoTrack == null) {
            CreateVideoTrack = new global::SelvaTo.Proto.CreateVideoTrackRequest();
          }
          CreateVideoTrack.MergeFrom(other.CreateVideoTrack);
          break;
        case MessageOneofCase.CreateAudioTrack:
          if (CreateAudioTrack == null) {
            CreateAudioTrack = new global::SelvaTo.Proto.CreateAudioTrackRequest();
          }
          CreateAudioTrack.MergeFrom(other.CreateAudioTrack);
          break;
        case MessageOneofCase.LocalTrackMute:
          if (LocalTrackMute == null) {
            LocalTrackMute = new global::SelvaTo.Proto.LocalTrackMuteRequest();
          }
          LocalTrackMute.MergeFrom(other.LocalTrackMute);
          break;
        case MessageOneofCase.EnableRemoteTrack:
          if (EnableRemoteTrack == null) {
            EnableRemoteTrack = new global::SelvaTo.Proto.EnableRemoteTrackRequest();
          }
          EnableRemoteTrack.MergeFrom(other.EnableRemoteTrack);
          break;
        case MessageOneofCase.GetStats:
          if (GetStats == null) {
            GetStats = new global::SelvaTo.Proto.GetStatsRequest();
          }
          GetStats.MergeFrom(other.GetStats);
          break;
        case MessageOneofCase.SetTrackSubscriptionPermissions:
          if (SetTrackSubscriptionPermissions == null) {
            SetTrackSubscriptionPermissions = new global::SelvaTo.Proto.SetTrackSubscriptionPermissionsRequest();
          }
          SetTrackSubscriptionPermissions.MergeFrom(other.SetTrackSubscriptionPermissions);
          break;
        case MessageOneofCase.NewVideoStream:
          if (NewVideoStream == null) {
            NewVideoStream = new global::SelvaTo.Proto.NewVideoStreamRequest();
          }
          NewVideoStream.MergeFrom(other.NewVideoStream);
          break;
        case MessageOneofCase.NewVideoSource:
          if (NewVideoSource == null) {
            NewVideoSource = new global::SelvaTo.Proto.NewVideoSourceRequest();
          }
          NewVideoSource.MergeFrom(other.NewVideoSource);
          break;
        case MessageOneofCase.CaptureVideoFrame:
          if (CaptureVideoFrame == null) {
            CaptureVideoFrame = new global::SelvaTo.Proto.CaptureVideoFrameRequest();
          }
          CaptureVideoFrame.MergeFrom(other.CaptureVideoFrame);
          break;
        case MessageOneofCase.VideoConvert:
          if (VideoConvert == null) {
            VideoConvert = new global::SelvaTo.Proto.VideoConvertRequest();
          }
          VideoConvert.MergeFrom(other.VideoConvert);
          break;
        case MessageOneofCase.VideoStreamFromParticipant:
          if (VideoStreamFromParticipant == null) {
            VideoStreamFromParticipant = new global::SelvaTo.Proto.VideoStreamFromParticipantRequest();
          }
          VideoStreamFromParticipant.MergeFrom(other.VideoStreamFromParticipant);
          break;
        case MessageOneofCase.NewAudioStream:
          if (NewAudioStream == null) {
            NewAudioStream = new global::SelvaTo.Proto.NewAudioStreamRequest();
          }
          NewAudioStream.MergeFrom(other.NewAudioStream);
          break;
        case MessageOneofCase.NewAudioSource:
          if (NewAudioSource == null) {
            NewAudioSource = new global::SelvaTo.Proto.NewAudioSourceRequest();
          }
          NewAudioSource.MergeFrom(other.NewAudioSource);
          break;
        // Only one nested request exists per kind, so merging two frame-capture envelopes yields
        // one request whose fields follow the merge rules, not two queued frames. Repeated data is
        // appended and scalar data is overwritten by the source.
        case MessageOneofCase.CaptureAudioFrame:
          if (CaptureAudioFrame == null) {
            CaptureAudioFrame = new global::SelvaTo.Proto.CaptureAudioFrameRequest();
          }
          CaptureAudioFrame.MergeFrom(other.CaptureAudioFrame);
          break;
        case MessageOneofCase.ClearAudioBuffer:
          if (ClearAudioBuffer == null) {
            ClearAudioBuffer = new global::SelvaTo.Proto.ClearAudioBufferRequest();
          }
          ClearAudioBuffer.MergeFrom(other.ClearAudioBuffer);
          break;
        case MessageOneofCase.NewAudioResampler:
          if (NewAudioResampler == null) {
            NewAudioResampler = new global::SelvaTo.Proto.NewAudioResamplerRequest();
          }
          NewAudioResampler.MergeFrom(other.NewAudioResampler);
          break;
        case MessageOneofCase.RemixAndResample:
          if (RemixAndResample == null) {
            RemixAndResample = new global::SelvaTo.Proto.RemixAndResampleRequest();
          }
          RemixAndResample.MergeFrom(other.RemixAndResample);
          break;
        // The enum member and property are spelled E2Ee while the message type is E2eeRequest. The
        // case label must use the enum spelling and the body the property spelling, or the code
        // will not compile.
        case MessageOneofCase.E2Ee:
          if (E2Ee == null) {
            E2Ee = new global::SelvaTo.Proto.E2eeRequest();
          }
          E2Ee.MergeFrom(other.E2Ee);
          break;
        case MessageOneofCase.AudioStreamFromParticipant:
          if (AudioStreamFromParticipant == null) {
            AudioStreamFromParticipant = new global::SelvaTo.Proto.AudioStreamFromParticipantRequest();
          }
          AudioStreamFromParticipant.MergeFrom(other.AudioStreamFromParticipant);
          break;
        case MessageOneofCase.NewSoxResampler:
          if (NewSoxResampler == null) {
            NewSoxResampler = new global::SelvaTo.Proto.NewSoxResamplerRequest();
          }
          NewSoxResampler.MergeFrom(other.NewSoxResampler);
          break;
        // As with frame capture, merging into an existing push request overlays the source's
        // fields on it. It does not create a second push, so two envelopes merged together still
        // describe a single push.
        case MessageOneofCase.PushSoxResampler:
          if (PushSoxResampler == null) {
            PushSoxResampler = new global::SelvaTo.Proto.PushSoxResamplerRequest();
          }
          PushSoxResampler.MergeFrom(other.PushSoxResampler);
          break;
        case MessageOneofCase.FlushSoxResampler:
          if (FlushSoxResampler == null) {
            FlushSoxResampler = new global::SelvaTo.Proto.FlushSoxResamplerRequest();
          }
          FlushSoxResampler.MergeFrom(other.FlushSoxResampler);
          break;
        case MessageOneofCase.SendChatMessage:
          if (SendChatMessage == null) {
            SendChatMessage = new global::SelvaTo.Proto.SendChatMessageRequest();
          }
          SendChatMessage.MergeFrom(other.SendChatMessage);
          break;
        case MessageOneofCase.EditChatMessage:
          if (EditChatMessage == null) {
            EditChatMessage = new global::SelvaTo.Proto.EditChatMessageRequest();
          }
          EditChatMessage.MergeFrom(other.EditChatMessage);
          break;
        // When this message already holds an RPC request, the source's set fields overlay it. A
        // field the source leaves unset therefore still carries the value from the earlier request
        // in the merged result.
        case MessageOneofCase.PerformRpc:
          if (PerformRpc == null) {
            PerformRpc = new global::SelvaTo.Proto.PerformRpcRequest();
          }
          PerformRpc.MergeFrom(other.PerformRpc);
          break;
        case MessageOneofCase.RegisterRpcMethod:
          if (RegisterRpcMethod == null) {
            RegisterRpcMethod = new global::SelvaTo.Proto.RegisterRpcMethodRequest();
          }
          RegisterRpcMethod.MergeFrom(other.RegisterRpcMethod);
          break;
        case MessageOneofCase.UnregisterRpcMethod:
          if (UnregisterRpcMethod == null) {
            UnregisterRpcMethod = new global::SelvaTo.Proto.UnregisterRpcMethodRequest();
          }
          UnregisterRpcMethod.MergeFrom(other.UnregisterRpcMethod);
          break;
        case MessageOneofCase.RpcMethodInvocationResponse:
          if (RpcMethodInvocationResponse == null) {
            RpcMethodInvocationResponse = new global::SelvaTo.Proto.RpcMethodInvocationResponseRequest();
          }
          RpcMethodInvocationResponse.MergeFrom(other.RpcMethodInvocationResponse);
          break;
        case MessageOneofCase.EnableRemoteTrackPublication:
          if (EnableRemoteTrackPublication == null) {
            EnableRemoteTrackPublication = new global::SelvaTo.Proto.EnableRemoteTrackPublicationRequest();
          }
          EnableRemoteTrackPublication.MergeFrom(other.EnableRemoteTrackPublication);
          break;
        case MessageOneofCase.UpdateRemoteTrackPublicationDimension:
          if (UpdateRemoteTrackPublicationDimension == null) {
            UpdateRemoteTrackPublicationDimension = new global::SelvaTo.Proto.UpdateRemoteTrackPublicationDimensionRequest();
          }
          UpdateRemoteTrackPublicationDimension.MergeFrom(other.UpdateRemoteTrackPublicationDimension);
          break;
        case MessageOneofCase.SendStreamHeader:
          if (SendStreamHeader == null) {
            SendStreamHeader = new global::SelvaTo.Proto.SendStreamHeaderRequest();
          }
          SendStreamHeader.MergeFrom(other.SendStreamHeader);
          break;
        case MessageOneofCase.SendStreamChunk:
          if (SendStreamChunk == null) {
            SendStreamChunk = new global::SelvaTo.Proto.SendStreamChunkRequest();
          }
          SendStreamChunk.MergeFrom(other.SendStreamChunk);
          break;
        case MessageOneofCase.SendStreamTrailer:
          if (SendStreamTrailer == null) {
            SendStreamTrailer = new global::SelvaTo.Proto.SendStreamTrailerRequest();
          }
          SendStreamTrailer.MergeFrom(other.SendStreamTrailer);
          break;
        case MessageOneofCase.SetDataChannelBufferedAmountLowThreshold:
          if (SetDataChannelBufferedAmountLowThreshold == null) {
            SetDataChannelBufferedAmountLowThreshold = new global::SelvaTo.Proto.SetDataChannelBufferedAmountLowThresholdRequest();
          }
          SetDataChannelBufferedAmountLowThreshold.MergeFrom(other.SetDataChannelBufferedAmountLowThreshold);
          break;
        case MessageOneofCase.LoadAudioFilterPlugin:
          if (LoadAudioFilterPlugin == null) {
            LoadAudioFilterPlugin = new global::SelvaTo.Proto.LoadAudioFilterPluginRequest();
          }
          LoadAudioFilterPlugin.MergeFrom(other.LoadAudioFilterPlugin);
          break;
        case MessageOneofCase.NewApm:
          if (NewApm == null) {
            NewApm = new global::SelvaTo.Proto.NewApmRequest();
          }
          NewApm.MergeFrom(other.NewApm);
          break;
        case MessageOneofCase.ApmProcessStream:
          if (ApmProcessStream == null) {
            ApmProcessStream = new global::SelvaTo.Proto.ApmProcessStreamRequest();
          }
          ApmProcessStream.MergeFrom(other.ApmProcessStream);
          break;
        case MessageOneofCase.ApmProcessReverseStream:
          if (ApmProcessReverseStream == null) {
            ApmProcessReverseStream = new global::SelvaTo.Proto.ApmProcessReverseStreamRequest();
          }
          ApmProcessReverseStream.MergeFrom(other.ApmProcessReverseStream);
          break;
        case MessageOneofCase.ApmSetStreamDelay:
          if (ApmSetStreamDelay == null) {
            ApmSetStreamDelay = new global::SelvaTo.Proto.ApmSetStreamDelayRequest();
          }
          ApmSetStreamDelay.MergeFrom(other.ApmSetStreamDelay);
          break;
        // From here several property names are shorter than their message types; for example,
        // ByteReadIncremental holds a ByteStreamReaderReadIncrementalRequest. The type in each new
        // expression must match the property's declared type, or the assignment will not compile.
        case MessageOneofCase.ByteReadIncremental:
          if (ByteReadIncremental == null) {
            ByteReadIncremental = new global::SelvaTo.Proto.ByteStreamReaderReadIncrementalRequest();
          }
          ByteReadIncremental.MergeFrom(other.ByteReadIncremental);
          break;
        case MessageOneofCase.ByteReadAll:
          if (ByteReadAll == null) {
            ByteReadAll = new global::SelvaTo.Proto.ByteStreamReaderReadAllRequest();
          }
          ByteReadAll.MergeFrom(other.ByteReadAll);
          break;
        case MessageOneofCase.ByteWriteToFile:
          if (ByteWriteToFile == null) {
            ByteWriteToFile = new global::SelvaTo.Proto.ByteStreamReaderWriteToFileRequest();
          }
          ByteWriteToFile.MergeFrom(other.ByteWriteToFile);
          break;
        case MessageOneofCase.TextReadIncremental:
          if (TextReadIncremental == null) {
            TextReadIncremental = new global::SelvaTo.Proto.TextStreamReaderReadIncrementalRequest();
          }
          TextReadIncremental.MergeFrom(other.TextReadIncremental);
          break;
        case MessageOneofCase.TextReadAll:
          if (TextReadAll == null) {
            TextReadAll = new global::SelvaTo.Proto.TextStreamReaderReadAllRequest();
          }
          TextReadAll.MergeFrom(other.TextReadAll);
          break;
        // The SendFile property holds a StreamSendFileRequest. The pattern is unchanged: reuse the
        // existing request of this kind if present, otherwise start from an empty one, then merge.
        case MessageOneofCase.SendFile:
          if (SendFile == null) {
            SendFile = new global::SelvaTo.Proto.StreamSendFileRequest();
          }
          SendFile.MergeFrom(other.SendFile);
          break;
        case MessageOneofCase.SendText:
          if (SendText == null) {
            SendText = new global::SelvaTo.Proto.StreamSendTextRequest();
          }
          SendText.MergeFrom(other.SendText);
          break;
        case MessageOneofCase.ByteStreamOpen:
          if (ByteStreamOpen == null) {
            ByteStreamOpen = new global::SelvaTo.Proto.ByteStreamOpenRequest();
          }
          ByteStreamOpen.MergeFrom(other.ByteStreamOpen);
          break;
        // The write branches for byte and text streams each merge one request. A message that
        // already holds a write request has its data fields combined with the source's, not
        // replaced by a separate write.
        case MessageOneofCase.ByteStreamWrite:
          if (ByteStreamWrite == null) {
            ByteStreamWrite = new global::SelvaTo.Proto.ByteStreamWriterWriteRequest();
          }
          ByteStreamWrite.MergeFrom(other.ByteStreamWrite);
          break;
        case MessageOneofCase.ByteStreamClose:
          if (ByteStreamClose == null) {
            ByteStreamClose = new global::SelvaTo.Proto.ByteStreamWriterCloseRequest();
          }
          ByteStreamClose.MergeFrom(other.ByteStreamClose);
          break;
        case MessageOneofCase.TextStreamOpen:
          if (TextStreamOpen == null) {
            TextStreamOpen = new global::SelvaTo.Proto.TextStreamOpenRequest();
          }
          TextStreamOpen.MergeFrom(other.TextStreamOpen);
          break;
        case MessageOneofCase.TextStreamWrite:
          if (TextStreamWrite == null) {
            TextStreamWrite = new global::SelvaTo.Proto.TextStreamWriterWriteRequest();
          }
          TextStreamWrite.MergeFrom(other.TextStreamWrite);
          break;
        case MessageOneofCase.TextStreamClose:
          if (TextStreamClose == null) {
            TextStreamClose = new global::SelvaTo.Proto.TextStreamWriterCloseRequest();
          }
          TextStreamClose.MergeFrom(other.TextStreamClose);
          break;
        case MessageOneofCase.SendBytes:
          if (SendBytes == null) {
            SendBytes = new global::SelvaTo.Proto.StreamSendBytesRequest();
          }
          SendBytes.MergeFrom(other.SendBytes);
          break;
        case MessageOneofCase.SetRemoteTrackPublicationQuality:
          if (SetRemoteTrackPublicationQuality == null) {
            SetRemoteTrackPublicationQuality = new global::SelvaTo.Proto.SetRemoteTrackPublicationQualityRequest();
          }
          SetRemoteTrackPublicationQuality.MergeFrom(other.SetRemoteTrackPublicationQuality);
          break;
        case MessageOneofCase.PublishDataTrack:
          if (PublishDataTrack == null) {
            PublishDataTrack = new global::SelvaTo.Proto.PublishDataTrackRequest();
          }
          PublishDataTrack.MergeFrom(other.PublishDataTrack);
          break;
        case MessageOneofCase.LocalDataTrackTryPush:
          if (LocalDataTrackTryPush == null) {
            LocalDataTrackTryPush = new global::SelvaTo.Proto.LocalDataTrackTryPushRequest();
          }
          LocalDataTrackTryPush.MergeFrom(other.LocalDataTrackTryPush);
          break;
        case MessageOneofCase.LocalDataTrackUnpublish:
          if (LocalDataTrackUnpublish == null) {
            LocalDataTrackUnpublish = new global::SelvaTo.Proto.LocalDataTrackUnpublishRequest();
          }
          LocalDataTrackUnpublish.MergeFrom(other.LocalDataTrackUnpublish);
          break;
        case MessageOneofCase.LocalDataTrackIsPublished:
          if (LocalDataTrackIsPublished == null) {
            LocalDataTrackIsPublished = new global::SelvaTo.Proto.LocalDataTrackIsPublishedRequest();
          }
          LocalDataTrackIsPublished.MergeFrom(other.LocalDataTrackIsPublished);
          break;
        case MessageOneofCase.SubscribeDataTrack:
          if (SubscribeDataTrack == null) {
            SubscribeDataTrack = new global::SelvaTo.Proto.SubscribeDataTrackRequest();
          }
          SubscribeDataTrack.MergeFrom(other.SubscribeDataTrack);
          break;
        case MessageOneofCase.RemoteDataTrackIsPublished:
          if (RemoteDataTrackIsPublished == null) {
            RemoteDataTrackIsPublished = new global::SelvaTo.Proto.RemoteDataTrackIsPublishedRequest();
          }
          RemoteDataTrackIsPublished.MergeFrom(other.RemoteDataTrackIsPublished);
          break;
        case MessageOneofCase.DataTrackStreamRead:
          if (DataTrackStreamRead == null) {
            DataTrackStreamRead = new global::SelvaTo.Proto.DataTrackStreamReadRequest();
          }
          DataTrackStreamRead.MergeFrom(other.DataTrackStreamRead);
          break;
        case MessageOneofCase.RemoteDataTrackSetPipelineOptions:
          if (RemoteDataTrackSetPipelineOptions == null) {
            RemoteDataTrackSetPipelineOptions = new global::SelvaTo.Proto.RemoteDataTrackSetPipelineOptionsRequest();
          }
          RemoteDataTrackSetPipelineOptions.MergeFrom(other.RemoteDataTrackSetPipelineOptions);
          break;
        // Schema requests follow the same shape. A message holding a GetSchema request that merges
        // a DefineSchema source ends up with only the DefineSchema request, because the oneof
        // keeps one member.
        case MessageOneofCase.DefineSchema:
          if (DefineSchema == null) {
            DefineSchema = new global::SelvaTo.Proto.DefineSchemaRequest();
          }
          DefineSchema.MergeFrom(other.DefineSchema);
          break;
        case MessageOneofCase.GetSchema:
          if (GetSchema == null) {
            GetSchema = new global::SelvaTo.Proto.GetSchemaRequest();
          }
          GetSchema.MergeFrom(other.GetSchema);
          break;
        case MessageOneofCase.CaptureEncodedVideoFrame:
          if (CaptureEncodedVideoFrame == null) {
            CaptureEncodedVideoFrame = new global::SelvaTo.Proto.CaptureEncodedVideoFrameRequest();
          }
          CaptureEncodedVideoFrame.MergeFrom(other.CaptureEncodedVideoFrame);
          break;
        case MessageOneofCase.TakeEncodedVideoSourceFeedback:
          if (TakeEncodedVideoSourceFeedback == null) {
            TakeEncodedVideoSourceFeedback = new global::SelvaTo.Proto.TakeEncodedVideoSourceFeedbackRequest();
          }
          TakeEncodedVideoSourceFeedback.MergeFrom(other.TakeEncodedVideoSourceFeedback);
          break;
        case MessageOneofCase.SimulateScenario:
          if (SimulateScenario == null) {
            SimulateScenario = new global::SelvaTo.Proto.SimulateScenarioRequest();
          }
          SimulateScenario.MergeFrom(other.SimulateScenario);
          break;
        case MessageOneofCase.NewPlatformAudio:
          if (NewPlatformAudio == null) {
            NewPlatformAudio = new global::SelvaTo.Proto.NewPlatformAudioRequest();
          }
          NewPlatformAudio.MergeFrom(other.NewPlatformAudio);
          break;
        case MessageOneofCase.GetAudioDevices:
          if (GetAudioDevices == null) {
            GetAudioDevices = new global::SelvaTo.Proto.GetAudioDevicesRequest();
          }
          GetAudioDevices.MergeFrom(other.GetAudioDevices);
          break;
        case MessageOneofCase.SetRecordingDevice:
          if (SetRecordingDevice == null) {
            SetRecordingDevice = new global::SelvaTo.Proto.SetRecordingDeviceRequest();
          }
          SetRecordingDevice.MergeFrom(other.SetRecordingDevice);
          break;
        case MessageOneofCase.SetPlayoutDevice:
          if (SetPlayoutDevice == null) {
            SetPlayoutDevice = new global::SelvaTo.Proto.SetPlayoutDeviceRequest();
          }
          SetPlayoutDevice.MergeFrom(other.SetPlayoutDevice);
          break;
        case MessageOneofCase.StartRecording:
          if (StartRecording == null) {
            StartRecording = new global::SelvaTo.Proto.StartRecordingRequest();
          }
          StartRecording.MergeFrom(other.StartRecording);
          break;
        case MessageOneofCase.StopRecording:
          if (StopRecording == null) {
            StopRecording = new global::SelvaTo.Proto.StopRecordingRequest();
          }
          StopRecording.MergeFrom(other.StopRecording);
          break;
        // The source's ReadyForRoomEvent request is merged the same way. After this branch, this
        // message's case is ReadyForRoomEvent whatever it held before.
        case MessageOneofCase.ReadyForRoomEvent:
          if (ReadyForRoomEvent == null) {
            ReadyForRoomEvent = new global::SelvaTo.Proto.ReadyForRoomEventRequest();
          }
          ReadyForRoomEvent.MergeFrom(other.ReadyForRoomEvent);
          break;
        case MessageOneofCase.NewCaptureSource:
          if (NewCaptureSource == null) {
            NewCaptureSource = new global::SelvaTo.Proto.NewCaptureSourceRequest();
          }
          NewCaptureSource.MergeFrom(other.NewCaptureSource);
          break;
        case MessageOneofCase.StartCapture:
          if (StartCapture == null) {
            StartCapture = new global::SelvaTo.Proto.StartCaptureRequest();
          }
          StartCapture.MergeFrom(other.StartCapture);
          break;
        // This is the final label, and the switch has no default branch. A source whose case is
        // unset, or one no label covers, leaves the oneof untouched and goes straight to the
        // unknown-field step.
        case MessageOneofCase.StopCapture:
          if (StopCapture == null) {
            StopCapture = new global::SelvaTo.Proto.StopCaptureRequest();
          }
          StopCapture.MergeFrom(other.StopCapture);
          break;
      }

      // This step runs for every non-null source, whatever its case. The static helper returns the
      // combined set instead of changing one in place. Its result is stored back because this
      // message's set may start out null, so fields neither message recognizes are carried along
      // after the merge.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Parses serialized protobuf data from a coded stream into this message, starting at the
    /// stream's current position. The parsed fields are merged into the existing contents with the
    /// same rules as the object overload, not written over a cleared message. A message reused
    /// across several reads therefore accumulates content.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    // The stream drives parsing through the IBufferMessage path this class declares, so the
    // field-by-field reading lives in the buffer-based merge method rather than here. Malformed
    // input surfaces as an InvalidProtocolBufferException from the stream.
    input.ReadRawMessage(this);
  }
}

#endregion
}
#endregion Designer generated code
