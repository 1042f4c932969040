using System.CodeDom.Compiler;
using System.Diagnostics;

namespace SelvaTo.Proto;

public sealed partial class FfiResponse
{
    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public VideoConvertResponse VideoConvert
    {
        get { return messageCase_ == MessageOneofCase.VideoConvert ? (VideoConvertResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.VideoConvert;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public VideoStreamFromParticipantResponse VideoStreamFromParticipant
    {
        get { return messageCase_ == MessageOneofCase.VideoStreamFromParticipant ? (VideoStreamFromParticipantResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.VideoStreamFromParticipant;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public NewAudioStreamResponse NewAudioStream
    {
        get { return messageCase_ == MessageOneofCase.NewAudioStream ? (NewAudioStreamResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewAudioStream;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public NewAudioSourceResponse NewAudioSource
    {
        get { return messageCase_ == MessageOneofCase.NewAudioSource ? (NewAudioSourceResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewAudioSource;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public CaptureAudioFrameResponse CaptureAudioFrame
    {
        get { return messageCase_ == MessageOneofCase.CaptureAudioFrame ? (CaptureAudioFrameResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CaptureAudioFrame;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ClearAudioBufferResponse ClearAudioBuffer
    {
        get { return messageCase_ == MessageOneofCase.ClearAudioBuffer ? (ClearAudioBufferResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ClearAudioBuffer;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public NewAudioResamplerResponse NewAudioResampler
    {
        get { return messageCase_ == MessageOneofCase.NewAudioResampler ? (NewAudioResamplerResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewAudioResampler;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RemixAndResampleResponse RemixAndResample
    {
        get { return messageCase_ == MessageOneofCase.RemixAndResample ? (RemixAndResampleResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RemixAndResample;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public AudioStreamFromParticipantResponse AudioStreamFromParticipant
    {
        get { return messageCase_ == MessageOneofCase.AudioStreamFromParticipant ? (AudioStreamFromParticipantResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.AudioStreamFromParticipant;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public E2eeResponse E2Ee
    {
        get { return messageCase_ == MessageOneofCase.E2Ee ? (E2eeResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.E2Ee;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public NewSoxResamplerResponse NewSoxResampler
    {
        get { return messageCase_ == MessageOneofCase.NewSoxResampler ? (NewSoxResamplerResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewSoxResampler;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PushSoxResamplerResponse PushSoxResampler
    {
        get { return messageCase_ == MessageOneofCase.PushSoxResampler ? (PushSoxResamplerResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PushSoxResampler;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public FlushSoxResamplerResponse FlushSoxResampler
    {
        get { return messageCase_ == MessageOneofCase.FlushSoxResampler ? (FlushSoxResamplerResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.FlushSoxResampler;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SendChatMessageResponse SendChatMessage
    {
        get { return messageCase_ == MessageOneofCase.SendChatMessage ? (SendChatMessageResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendChatMessage;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PerformRpcResponse PerformRpc
    {
        get { return messageCase_ == MessageOneofCase.PerformRpc ? (PerformRpcResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PerformRpc;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RegisterRpcMethodResponse RegisterRpcMethod
    {
        get { return messageCase_ == MessageOneofCase.RegisterRpcMethod ? (RegisterRpcMethodResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RegisterRpcMethod;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public UnregisterRpcMethodResponse UnregisterRpcMethod
    {
        get { return messageCase_ == MessageOneofCase.UnregisterRpcMethod ? (UnregisterRpcMethodResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.UnregisterRpcMethod;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RpcMethodInvocationResponseResponse RpcMethodInvocationResponse
    {
        get { return messageCase_ == MessageOneofCase.RpcMethodInvocationResponse ? (RpcMethodInvocationResponseResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RpcMethodInvocationResponse;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public EnableRemoteTrackPublicationResponse EnableRemoteTrackPublication
    {
        get { return messageCase_ == MessageOneofCase.EnableRemoteTrackPublication ? (EnableRemoteTrackPublicationResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.EnableRemoteTrackPublication;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public UpdateRemoteTrackPublicationDimensionResponse UpdateRemoteTrackPublicationDimension
    {
        get { return messageCase_ == MessageOneofCase.UpdateRemoteTrackPublicationDimension ? (UpdateRemoteTrackPublicationDimensionResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.UpdateRemoteTrackPublicationDimension;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SendStreamHeaderResponse SendStreamHeader
    {
        get { return messageCase_ == MessageOneofCase.SendStreamHeader ? (SendStreamHeaderResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendStreamHeader;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SendStreamChunkResponse SendStreamChunk
    {
        get { return messageCase_ == MessageOneofCase.SendStreamChunk ? (SendStreamChunkResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendStreamChunk;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SendStreamTrailerResponse SendStreamTrailer
    {
        get { return messageCase_ == MessageOneofCase.SendStreamTrailer ? (SendStreamTrailerResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendStreamTrailer;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SetDataChannelBufferedAmountLowThresholdResponse SetDataChannelBufferedAmountLowThreshold
    {
        get { return messageCase_ == MessageOneofCase.SetDataChannelBufferedAmountLowThreshold ? (SetDataChannelBufferedAmountLowThresholdResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetDataChannelBufferedAmountLowThreshold;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public LoadAudioFilterPluginResponse LoadAudioFilterPlugin
    {
        get { return messageCase_ == MessageOneofCase.LoadAudioFilterPlugin ? (LoadAudioFilterPluginResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LoadAudioFilterPlugin;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public NewApmResponse NewApm
    {
        get { return messageCase_ == MessageOneofCase.NewApm ? (NewApmResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.NewApm;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ApmProcessStreamResponse ApmProcessStream
    {
        get { return messageCase_ == MessageOneofCase.ApmProcessStream ? (ApmProcessStreamResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ApmProcessStream;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ApmProcessReverseStreamResponse ApmProcessReverseStream
    {
        get { return messageCase_ == MessageOneofCase.ApmProcessReverseStream ? (ApmProcessReverseStreamResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ApmProcessReverseStream;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ApmSetStreamDelayResponse ApmSetStreamDelay
    {
        get { return messageCase_ == MessageOneofCase.ApmSetStreamDelay ? (ApmSetStreamDelayResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ApmSetStreamDelay;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamReaderReadIncrementalResponse ByteReadIncremental
    {
        get { return messageCase_ == MessageOneofCase.ByteReadIncremental ? (ByteStreamReaderReadIncrementalResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteReadIncremental;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamReaderReadAllResponse ByteReadAll
    {
        get { return messageCase_ == MessageOneofCase.ByteReadAll ? (ByteStreamReaderReadAllResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteReadAll;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamReaderWriteToFileResponse ByteWriteToFile
    {
        get { return messageCase_ == MessageOneofCase.ByteWriteToFile ? (ByteStreamReaderWriteToFileResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteWriteToFile;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TextStreamReaderReadIncrementalResponse TextReadIncremental
    {
        get { return messageCase_ == MessageOneofCase.TextReadIncremental ? (TextStreamReaderReadIncrementalResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextReadIncremental;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TextStreamReaderReadAllResponse TextReadAll
    {
        get { return messageCase_ == MessageOneofCase.TextReadAll ? (TextStreamReaderReadAllResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextReadAll;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StreamSendFileResponse SendFile
    {
        get { return messageCase_ == MessageOneofCase.SendFile ? (StreamSendFileResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendFile;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StreamSendTextResponse SendText
    {
        get { return messageCase_ == MessageOneofCase.SendText ? (StreamSendTextResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendText;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamOpenResponse ByteStreamOpen
    {
        get { return messageCase_ == MessageOneofCase.ByteStreamOpen ? (ByteStreamOpenResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteStreamOpen;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamWriterWriteResponse ByteStreamWrite
    {
        get { return messageCase_ == MessageOneofCase.ByteStreamWrite ? (ByteStreamWriterWriteResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteStreamWrite;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public ByteStreamWriterCloseResponse ByteStreamClose
    {
        get { return messageCase_ == MessageOneofCase.ByteStreamClose ? (ByteStreamWriterCloseResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteStreamClose;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TextStreamOpenResponse TextStreamOpen
    {
        get { return messageCase_ == MessageOneofCase.TextStreamOpen ? (TextStreamOpenResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextStreamOpen;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TextStreamWriterWriteResponse TextStreamWrite
    {
        get { return messageCase_ == MessageOneofCase.TextStreamWrite ? (TextStreamWriterWriteResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextStreamWrite;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TextStreamWriterCloseResponse TextStreamClose
    {
        get { return messageCase_ == MessageOneofCase.TextStreamClose ? (TextStreamWriterCloseResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextStreamClose;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public StreamSendBytesResponse SendBytes
    {
        get { return messageCase_ == MessageOneofCase.SendBytes ? (StreamSendBytesResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SendBytes;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SetRemoteTrackPublicationQualityResponse SetRemoteTrackPublicationQuality
    {
        get { return messageCase_ == MessageOneofCase.SetRemoteTrackPublicationQuality ? (SetRemoteTrackPublicationQualityResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SetRemoteTrackPublicationQuality;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public PublishDataTrackResponse PublishDataTrack
    {
        get { return messageCase_ == MessageOneofCase.PublishDataTrack ? (PublishDataTrackResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.PublishDataTrack;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public LocalDataTrackTryPushResponse LocalDataTrackTryPush
    {
        get { return messageCase_ == MessageOneofCase.LocalDataTrackTryPush ? (LocalDataTrackTryPushResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalDataTrackTryPush;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public LocalDataTrackUnpublishResponse LocalDataTrackUnpublish
    {
        get { return messageCase_ == MessageOneofCase.LocalDataTrackUnpublish ? (LocalDataTrackUnpublishResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalDataTrackUnpublish;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public LocalDataTrackIsPublishedResponse LocalDataTrackIsPublished
    {
        get { return messageCase_ == MessageOneofCase.LocalDataTrackIsPublished ? (LocalDataTrackIsPublishedResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalDataTrackIsPublished;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public SubscribeDataTrackResponse SubscribeDataTrack
    {
        get { return messageCase_ == MessageOneofCase.SubscribeDataTrack ? (SubscribeDataTrackResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.SubscribeDataTrack;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RemoteDataTrackIsPublishedResponse RemoteDataTrackIsPublished
    {
        get { return messageCase_ == MessageOneofCase.RemoteDataTrackIsPublished ? (RemoteDataTrackIsPublishedResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RemoteDataTrackIsPublished;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public DataTrackStreamReadResponse DataTrackStreamRead
    {
        get { return messageCase_ == MessageOneofCase.DataTrackStreamRead ? (DataTrackStreamReadResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DataTrackStreamRead;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public RemoteDataTrackSetPipelineOptionsResponse RemoteDataTrackSetPipelineOptions
    {
        get { return messageCase_ == MessageOneofCase.RemoteDataTrackSetPipelineOptions ? (RemoteDataTrackSetPipelineOptionsResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RemoteDataTrackSetPipelineOptions;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public DefineSchemaResponse DefineSchema
    {
        get { return messageCase_ == MessageOneofCase.DefineSchema ? (DefineSchemaResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DefineSchema;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public GetSchemaResponse GetSchema
    {
        get { return messageCase_ == MessageOneofCase.GetSchema ? (GetSchemaResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.GetSchema;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public CaptureEncodedVideoFrameResponse CaptureEncodedVideoFrame
    {
        get { return messageCase_ == MessageOneofCase.CaptureEncodedVideoFrame ? (CaptureEncodedVideoFrameResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.CaptureEncodedVideoFrame;
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public TakeEncodedVideoSourceFeedbackResponse TakeEncodedVideoSourceFeedback
    {
        get { return messageCase_ == MessageOneofCase.TakeEncodedVideoSourceFeedback ? (TakeEncodedVideoSourceFeedbackResponse) message_ : null; }
        set
        {
            message_ = value;
            messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TakeEncodedVideoSourceFeedback;
        }
    }
}
