/*
 * Computes the exact number of bytes this response takes in protobuf wire format, so a serializer
 * can size its output before writing. The message carries a oneof: messageCase_ names the single
 * active member, and each branch adds that member's tag plus its length-prefixed body only when it
 * is the active one. Bytes kept from fields the parser did not recognise are added last, so a
 * parsed message re-serializes to the same length. The method only reads state, and its result
 * holds only while the message is not changed between sizing and writing.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SelvaTo.Proto {
#region Messages
public sealed partial class FfiResponse : pb::IMessage<FfiResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// The debugger attribute lets Just My Code stepping pass over this method, and the GeneratedCode
  /// attribute marks it as output of the protoc tool.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Starts at zero because an absent oneof writes nothing. Only the matching branch and the
    // unknown-field set add to it.
    int size = 0;
    // Every branch compares against the same messageCase_ value, so at most one of the branches
    // below can fire. The chain of separate ifs gives the same total an else-if chain would.
    if (messageCase_ == MessageOneofCase.Dispose) {
      // The 1 is the tag byte. A tag is the field number shifted left three bits and ORed with
      // wire type 2 (length-delimited), and it fits in one varint byte while that value stays
      // below 128, that is, for field numbers 1 to 15. ComputeMessageSize adds the varint length
      // prefix to the member's own size, so a 5-byte Dispose body gives 1 + 1 + 5 = 7 bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Dispose);
    }
    // A selected member is counted even when all of its own fields are default. Its body then
    // sizes to 0 but still needs the tag and a one-byte zero length, 2 bytes in total here.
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
    // This is the last member with a one-byte tag, so its field number is at most 15.
    if (messageCase_ == MessageOneofCase.CreateVideoTrack) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreateVideoTrack);
    }
    // From here the constant becomes 2 because the field number is at least 16. (16 << 3) | 2 =
    // 130 exceeds 127, so the tag varint spills into a second byte. Two bytes cover field numbers
    // up to 2047, since (2047 << 3) | 2 = 16378 is below 16384.
    if (messageCase_ == MessageOneofCase.CreateAudioTrack) {
      // For example, a 200-byte CreateAudioTrack body needs a two-byte length varint because 200
      // is at least 128, so this branch adds 2 + 2 + 200 = 204.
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
    if (messageCase_ == MessageOneofCase.AudioStreamFromParticipant) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(AudioStreamFromParticipant);
    }
    // ComputeMessageSize calls the member's own CalculateSize, so sizing walks the whole nested
    // tree of the active member and the cost grows with that tree.
    if (messageCase_ == MessageOneofCase.E2Ee) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(E2Ee);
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
    // The length of a member's name has no effect on size. Only its field number decides whether
    // the tag costs one byte or two.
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
    // Boundary example: a 127-byte body has a one-byte length, giving 2 + 1 + 127 = 130. At 128
    // bytes the length varint grows to two bytes and the branch adds 2 + 2 + 128 = 132.
    if (messageCase_ == MessageOneofCase.TextStreamOpen) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamOpen);
    }
    if (messageCase_ == MessageOneofCase.TextStreamWrite) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamWrite);
    }
    if (messageCase_ == MessageOneofCase.TextStreamClose) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(TextStreamClose);
    }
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
    // Each oneof member needs its own branch whose tag width matches its field number. A branch
    // that undercounts leaves a buffer sized from this result too small for the bytes actually
    // written.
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
    // This is the last oneof branch. After it, the bytes of exactly one member, or of none, have
    // been added.
    if (messageCase_ == MessageOneofCase.StopCapture) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(StopCapture);
    }
    // _unknownFields is null when no unrecognised fields were kept, so the check skips it.
    // Otherwise the set reports the raw bytes, tags included, that it writes back, which keeps
    // unknown data intact through a parse and re-serialize.
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    // Google.Protobuf helpers such as ToByteArray allocate exactly this many bytes, so the value
    // must equal what serialization writes for the same state.
    return size;
  }
}
#endregion Messages
}
