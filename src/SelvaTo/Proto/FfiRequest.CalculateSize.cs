/*
 * Computes how many bytes an FfiRequest takes in protobuf wire format. The request is a oneof:
 * messageCase_ records which nested request is set, and only the branch for that case adds to the
 * total. That branch adds a fixed tag width plus the length-prefixed size of its nested message.
 * Unknown fields kept from parsing are added last. The returned count has to equal the bytes
 * actually emitted when the same unchanged message is serialized, because callers size buffers and
 * length prefixes from it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SelvaTo.Proto {

#region Messages
public sealed partial class FfiRequest : pb::IMessage<FfiRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over this method by default, so stepping through
    /// serialization does not walk the long chain of case checks below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Running total. Only the oneof and the unknown fields contribute to it, so a request with
      // no case set and no unknown fields keeps it at 0 and serializes to zero bytes.
      int size = 0;
      // Every check reads the same messageCase_, which holds one enum value at a time. At most one
      // branch can therefore add to size, and the chain behaves like a switch. When no case is
      // set, none of them match.
      if (messageCase_ == MessageOneofCase.Dispose) {
        // The constant 1 is the tag width. A tag is the varint of the field number shifted left
        // three bits, combined with the length-delimited wire type, and that fits in one byte only
        // for field numbers 1 to 15. ComputeMessageSize returns the varint length of the nested
        // body plus the body itself. For example, a 10-byte Dispose body costs 1 + 1 + 10 = 12
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Dispose);
      }
      // The order of these checks does not change the result, because only one can be true. Adding
      // a new oneof case requires its own branch here, with the tag width that matches its field
      // number. Without that branch, the case adds nothing to the size while its bytes are still
      // written, and the count comes out short.
      if (messageCase_ == MessageOneofCase.Connect) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Connect);
      }
      if (messageCase_ == MessageOneofCase.Disconnect) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Disconnect);
      }
      if (messageCase_ == MessageOneofCase.PublishTrack) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PublishTrack);
      }
      if (messageCase_ == MessageOneofCase.UnpublishTrack) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UnpublishTrack);
      }
      if (messageCase_ == MessageOneofCase.PublishData) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PublishData);
      }
      if (messageCase_ == MessageOneofCase.SetSubscribed) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SetSubscribed);
      }
      if (messageCase_ == MessageOneofCase.SetLocalMetadata) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SetLocalMetadata);
      }
      if (messageCase_ == MessageOneofCase.SetLocalName) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SetLocalName);
      }
      if (messageCase_ == MessageOneofCase.SetLocalAttributes) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SetLocalAttributes);
      }
      if (messageCase_ == MessageOneofCase.GetSessionStats) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetSessionStats);
      }
      if (messageCase_ == MessageOneofCase.PublishTranscription) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PublishTranscription);
      }
      if (messageCase_ == MessageOneofCase.PublishSipDtmf) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PublishSipDtmf);
      }
      if (messageCase_ == MessageOneofCase.CreateVideoTrack) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreateVideoTrack);
      }
      if (messageCase_ == MessageOneofCase.CreateAudioTrack) {
        // From here the tag width is 2, which covers field numbers 16 to 2047. If a field number
        // were moved across the 15/16 boundary, this constant would have to change with it. For
        // example, a 200-byte CreateAudioTrack body needs a two-byte length varint because 200
        // exceeds 127, giving 2 + 2 + 200 = 204.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CreateAudioTrack);
      }
      if (messageCase_ == MessageOneofCase.LocalTrackMute) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LocalTrackMute);
      }
      if (messageCase_ == MessageOneofCase.EnableRemoteTrack) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EnableRemoteTrack);
      }
      if (messageCase_ == MessageOneofCase.GetStats) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetStats);
      }
      if (messageCase_ == MessageOneofCase.SetTrackSubscriptionPermissions) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SetTrackSubscriptionPermissions);
      }
      if (messageCase_ == MessageOneofCase.NewVideoStream) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewVideoStream);
      }
      if (messageCase_ == MessageOneofCase.NewVideoSource) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewVideoSource);
      }
      if (messageCase_ == MessageOneofCase.CaptureVideoFrame) {
        // ComputeMessageSize gets the nested body's size from that message's own CalculateSize.
        // The cost of this call therefore grows with how large and deeply nested the chosen
        // request is, and calling it twice walks the nested message twice.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CaptureVideoFrame);
      }
      if (messageCase_ == MessageOneofCase.VideoConvert) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(VideoConvert);
      }
      if (messageCase_ == MessageOneofCase.VideoStreamFromParticipant) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(VideoStreamFromParticipant);
      }
      if (messageCase_ == MessageOneofCase.NewAudioStream) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewAudioStream);
      }
      if (messageCase_ == MessageOneofCase.NewAudioSource) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewAudioSource);
      }
      if (messageCase_ == MessageOneofCase.CaptureAudioFrame) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CaptureAudioFrame);
      }
      if (messageCase_ == MessageOneofCase.ClearAudioBuffer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClearAudioBuffer);
      }
      if (messageCase_ == MessageOneofCase.NewAudioResampler) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewAudioResampler);
      }
      if (messageCase_ == MessageOneofCase.RemixAndResample) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RemixAndResample);
      }
      if (messageCase_ == MessageOneofCase.E2Ee) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(E2Ee);
      }
      if (messageCase_ == MessageOneofCase.AudioStreamFromParticipant) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AudioStreamFromParticipant);
      }
      if (messageCase_ == MessageOneofCase.NewSoxResampler) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewSoxResampler);
      }
      if (messageCase_ == MessageOneofCase.PushSoxResampler) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PushSoxResampler);
      }
      if (messageCase_ == MessageOneofCase.FlushSoxResampler) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(FlushSoxResampler);
      }
      if (messageCase_ == MessageOneofCase.SendChatMessage) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendChatMessage);
      }
      if (messageCase_ == MessageOneofCase.EditChatMessage) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EditChatMessage);
      }
      if (messageCase_ == MessageOneofCase.PerformRpc) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PerformRpc);
      }
      if (messageCase_ == MessageOneofCase.RegisterRpcMethod) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RegisterRpcMethod);
      }
      if (messageCase_ == MessageOneofCase.UnregisterRpcMethod) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UnregisterRpcMethod);
      }
      if (messageCase_ == MessageOneofCase.RpcMethodInvocationResponse) {
        // Whatever request is chosen, the overhead is a fixed tag plus a length prefix and only
        // the nested body varies. Two requests whose bodies are the same size differ by at most
        // the one-byte gap between the 1- and 2-byte tag widths.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RpcMethodInvocationResponse);
      }
      if (messageCase_ == MessageOneofCase.EnableRemoteTrackPublication) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EnableRemoteTrackPublication);
      }
      if (messageCase_ == MessageOneofCase.UpdateRemoteTrackPublicationDimension) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UpdateRemoteTrackPublicationDimension);
      }
      if (messageCase_ == MessageOneofCase.SendStreamHeader) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendStreamHeader);
      }
      if (messageCase_ == MessageOneofCase.SendStreamChunk) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendStreamChunk);
      }
      if (messageCase_ == MessageOneofCase.SendStreamTrailer) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendStreamTrailer);
      }
      if (messageCase_ == MessageOneofCase.SetDataChannelBufferedAmountLowThreshold) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SetDataChannelBufferedAmountLowThreshold);
      }
      if (messageCase_ == MessageOneofCase.LoadAudioFilterPlugin) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LoadAudioFilterPlugin);
      }
      if (messageCase_ == MessageOneofCase.NewApm) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewApm);
      }
      if (messageCase_ == MessageOneofCase.ApmProcessStream) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ApmProcessStream);
      }
      if (messageCase_ == MessageOneofCase.ApmProcessReverseStream) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ApmProcessReverseStream);
      }
      if (messageCase_ == MessageOneofCase.ApmSetStreamDelay) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ApmSetStreamDelay);
      }
      if (messageCase_ == MessageOneofCase.ByteReadIncremental) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteReadIncremental);
      }
      if (messageCase_ == MessageOneofCase.ByteReadAll) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteReadAll);
      }
      if (messageCase_ == MessageOneofCase.ByteWriteToFile) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteWriteToFile);
      }
      if (messageCase_ == MessageOneofCase.TextReadIncremental) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextReadIncremental);
      }
      if (messageCase_ == MessageOneofCase.TextReadAll) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextReadAll);
      }
      if (messageCase_ == MessageOneofCase.SendFile) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendFile);
      }
      if (messageCase_ == MessageOneofCase.SendText) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendText);
      }
      if (messageCase_ == MessageOneofCase.ByteStreamOpen) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteStreamOpen);
      }
      if (messageCase_ == MessageOneofCase.ByteStreamWrite) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteStreamWrite);
      }
      if (messageCase_ == MessageOneofCase.ByteStreamClose) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ByteStreamClose);
      }
      if (messageCase_ == MessageOneofCase.TextStreamOpen) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamOpen);
      }
      if (messageCase_ == MessageOneofCase.TextStreamWrite) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamWrite);
      }
      if (messageCase_ == MessageOneofCase.TextStreamClose) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamClose);
      }
      // A body of exactly 128 bytes is where the length prefix grows from one byte to two. A
      // 128-byte SendBytes body costs 2 + 2 + 128 = 132 bytes, while a 127-byte body costs 2 + 1 +
      // 127 = 130.
      if (messageCase_ == MessageOneofCase.SendBytes) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SendBytes);
      }
      if (messageCase_ == MessageOneofCase.SetRemoteTrackPublicationQuality) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SetRemoteTrackPublicationQuality);
      }
      if (messageCase_ == MessageOneofCase.PublishDataTrack) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PublishDataTrack);
      }
      if (messageCase_ == MessageOneofCase.LocalDataTrackTryPush) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LocalDataTrackTryPush);
      }
      if (messageCase_ == MessageOneofCase.LocalDataTrackUnpublish) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LocalDataTrackUnpublish);
      }
      if (messageCase_ == MessageOneofCase.LocalDataTrackIsPublished) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LocalDataTrackIsPublished);
      }
      if (messageCase_ == MessageOneofCase.SubscribeDataTrack) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SubscribeDataTrack);
      }
      if (messageCase_ == MessageOneofCase.RemoteDataTrackIsPublished) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RemoteDataTrackIsPublished);
      }
      if (messageCase_ == MessageOneofCase.DataTrackStreamRead) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DataTrackStreamRead);
      }
      if (messageCase_ == MessageOneofCase.RemoteDataTrackSetPipelineOptions) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RemoteDataTrackSetPipelineOptions);
      }
      if (messageCase_ == MessageOneofCase.DefineSchema) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DefineSchema);
      }
      if (messageCase_ == MessageOneofCase.GetSchema) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetSchema);
      }
      if (messageCase_ == MessageOneofCase.CaptureEncodedVideoFrame) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CaptureEncodedVideoFrame);
      }
      if (messageCase_ == MessageOneofCase.TakeEncodedVideoSourceFeedback) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TakeEncodedVideoSourceFeedback);
      }
      if (messageCase_ == MessageOneofCase.SimulateScenario) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SimulateScenario);
      }
      if (messageCase_ == MessageOneofCase.NewPlatformAudio) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewPlatformAudio);
      }
      if (messageCase_ == MessageOneofCase.GetAudioDevices) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GetAudioDevices);
      }
      if (messageCase_ == MessageOneofCase.SetRecordingDevice) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SetRecordingDevice);
      }
      if (messageCase_ == MessageOneofCase.SetPlayoutDevice) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SetPlayoutDevice);
      }
      if (messageCase_ == MessageOneofCase.StartRecording) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StartRecording);
      }
      if (messageCase_ == MessageOneofCase.StopRecording) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StopRecording);
      }
      if (messageCase_ == MessageOneofCase.ReadyForRoomEvent) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReadyForRoomEvent);
      }
      if (messageCase_ == MessageOneofCase.NewCaptureSource) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewCaptureSource);
      }
      if (messageCase_ == MessageOneofCase.StartCapture) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StartCapture);
      }
      if (messageCase_ == MessageOneofCase.StopCapture) {
        // A nested request with no fields set still costs bytes. Its body size is 0, so
        // ComputeMessageSize returns 1 for the zero length prefix, and this branch adds 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(StopCapture);
      }
      // _unknownFields holds fields read during parsing that match no known field number. It stays
      // null until one is seen, so messages built in code skip this step. Their size includes
      // their own tags and values, because they are written back unchanged. Counting them lets a
      // parsed request be re-serialized without dropping data sent by a peer whose schema has more
      // fields.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // When this request is nested inside another message, the enclosing message's
      // ComputeMessageSize calls this method to build its length prefix. Any change to the request
      // between this call and writing invalidates the returned count.
      return size;
    }

}

#endregion

}

#endregion Designer generated code
