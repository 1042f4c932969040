#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SelvaTo.Proto {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CaptureSourceInfo : pb::IMessage<CaptureSourceInfo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CaptureSourceInfo> _parser = new pb::MessageParser<CaptureSourceInfo>(() => new CaptureSourceInfo());
    private pb::UnknownFieldSet _unknownFields;
    private int _hasBits0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CaptureSourceInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::SelvaTo.Proto.CaptureReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CaptureSourceInfo() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CaptureSourceInfo(CaptureSourceInfo other) : this() {
      _hasBits0 = other._hasBits0;
      kind_ = other.kind_;
      resolution_ = other.resolution_ != null ? other.resolution_.Clone() : null;
      codec_ = other.codec_;
      recommendedPublishOptions_ = other.recommendedPublishOptions_ != null ? other.recommendedPublishOptions_.Clone() : null;
      videoSource_ = other.videoSource_ != null ? other.videoSource_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CaptureSourceInfo Clone() {
      return new CaptureSourceInfo(this);
    }

    /// <summary>Field number for the "kind" field.</summary>
    public const int KindFieldNumber = 1;
    private readonly static global::SelvaTo.Proto.CaptureSourceKind KindDefaultValue = global::SelvaTo.Proto.CaptureSourceKind.CaptureSourcePixel;

    private global::SelvaTo.Proto.CaptureSourceKind kind_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.CaptureSourceKind Kind {
      get { if ((_hasBits0 & 1) != 0) { return kind_; } else { return KindDefaultValue; } }
      set {
        _hasBits0 |= 1;
        kind_ = value;
      }
    }
    /// <summary>Gets whether the "kind" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasKind {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "kind" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearKind() {
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "resolution" field.</summary>
    public const int ResolutionFieldNumber = 2;
    private global::SelvaTo.Proto.VideoSourceResolution resolution_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.VideoSourceResolution Resolution {
      get { return resolution_; }
      set {
        resolution_ = value;
      }
    }

    /// <summary>Field number for the "codec" field.</summary>
    public const int CodecFieldNumber = 3;
    private readonly static global::SelvaTo.Proto.VideoCodec CodecDefaultValue = global::SelvaTo.Proto.VideoCodec.Vp8;

    private global::SelvaTo.Proto.VideoCodec codec_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.VideoCodec Codec {
      get { if ((_hasBits0 & 2) != 0) { return codec_; } else { return CodecDefaultValue; } }
      set {
        _hasBits0 |= 2;
        codec_ = value;
      }
    }
    /// <summary>Gets whether the "codec" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCodec {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "codec" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCodec() {
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "recommended_publish_options" field.</summary>
    public const int RecommendedPublishOptionsFieldNumber = 4;
    private global::SelvaTo.Proto.TrackPublishOptions recommendedPublishOptions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.TrackPublishOptions RecommendedPublishOptions {
      get { return recommendedPublishOptions_; }
      set {
        recommendedPublishOptions_ = value;
      }
    }

    /// <summary>Field number for the "video_source" field.</summary>
    public const int VideoSourceFieldNumber = 5;
    private global::SelvaTo.Proto.OwnedVideoSource videoSource_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.OwnedVideoSource VideoSource {
      get { return videoSource_; }
      set {
        videoSource_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CaptureSourceInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CaptureSourceInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Kind != other.Kind) return false;
      if (!object.Equals(Resolution, other.Resolution)) return false;
      if (Codec != other.Codec) return false;
      if (!object.Equals(RecommendedPublishOptions, other.RecommendedPublishOptions)) return false;
      if (!object.Equals(VideoSource, other.VideoSource)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (HasKind) hash ^= Kind.GetHashCode();
      if (resolution_ != null) hash ^= Resolution.GetHashCode();
      if (HasCodec) hash ^= Codec.GetHashCode();
      if (recommendedPublishOptions_ != null) hash ^= RecommendedPublishOptions.GetHashCode();
      if (videoSource_ != null) hash ^= VideoSource.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      output.WriteRawMessage(this);
    #else
      if (HasKind) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Kind);
      }
      if (resolution_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Resolution);
      }
      if (HasCodec) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Codec);
      }
      if (recommendedPublishOptions_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(RecommendedPublishOptions);
      }
      if (videoSource_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(VideoSource);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    #endif
    }

    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasKind) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Kind);
      }
      if (resolution_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Resolution);
      }
      if (HasCodec) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Codec);
      }
      if (recommendedPublishOptions_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(RecommendedPublishOptions);
      }
      if (videoSource_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(VideoSource);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
    #endif

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasKind) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Kind);
      }
      if (resolution_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Resolution);
      }
      if (HasCodec) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Codec);
      }
      if (recommendedPublishOptions_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RecommendedPublishOptions);
      }
      if (videoSource_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VideoSource);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CaptureSourceInfo other) {
      if (other == null) {
        return;
      }
      if (other.HasKind) {
        Kind = other.Kind;
      }
      if (other.resolution_ != null) {
        if (resolution_ == null) {
          Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
        }
        Resolution.MergeFrom(other.Resolution);
      }
      if (other.HasCodec) {
        Codec = other.Codec;
      }
      if (other.recommendedPublishOptions_ != null) {
        if (recommendedPublishOptions_ == null) {
          RecommendedPublishOptions = new global::SelvaTo.Proto.TrackPublishOptions();
        }
        RecommendedPublishOptions.MergeFrom(other.RecommendedPublishOptions);
      }
      if (other.videoSource_ != null) {
        if (videoSource_ == null) {
          VideoSource = new global::SelvaTo.Proto.OwnedVideoSource();
        }
        VideoSource.MergeFrom(other.VideoSource);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      input.ReadRawMessage(this);
    #else
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Kind = (global::SelvaTo.Proto.CaptureSourceKind) input.ReadEnum();
            break;
          }
          case 18: {
            if (resolution_ == null) {
              Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
            }
            input.ReadMessage(Resolution);
            break;
          }
          case 24: {
            Codec = (global::SelvaTo.Proto.VideoCodec) input.ReadEnum();
            break;
          }
          case 34: {
            if (recommendedPublishOptions_ == null) {
              RecommendedPublishOptions = new global::SelvaTo.Proto.TrackPublishOptions();
            }
            input.ReadMessage(RecommendedPublishOptions);
            break;
          }
          case 42: {
            if (videoSource_ == null) {
              VideoSource = new global::SelvaTo.Proto.OwnedVideoSource();
            }
            input.ReadMessage(VideoSource);
            break;
          }
        }
      }
    #endif
    }

    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Kind = (global::SelvaTo.Proto.CaptureSourceKind) input.ReadEnum();
            break;
          }
          case 18: {
            if (resolution_ == null) {
              Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
            }
            input.ReadMessage(Resolution);
            break;
          }
          case 24: {
            Codec = (global::SelvaTo.Proto.VideoCodec) input.ReadEnum();
            break;
          }
          case 34: {
            if (recommendedPublishOptions_ == null) {
              RecommendedPublishOptions = new global::SelvaTo.Proto.TrackPublishOptions();
            }
            input.ReadMessage(RecommendedPublishOptions);
            break;
          }
          case 42: {
            if (videoSource_ == null) {
              VideoSource = new global::SelvaTo.Proto.OwnedVideoSource();
            }
            input.ReadMessage(VideoSource);
            break;
          }
        }
      }
    }
    #endif

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class OwnedCaptureSource : pb::IMessage<OwnedCaptureSource>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<OwnedCaptureSource> _parser = new pb::MessageParser<OwnedCaptureSource>(() => new OwnedCaptureSource());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<OwnedCaptureSource> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::SelvaTo.Proto.CaptureReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnedCaptureSource() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnedCaptureSource(OwnedCaptureSource other) : this() {
      handle_ = other.handle_ != null ? other.handle_.Clone() : null;
      info_ = other.info_ != null ? other.info_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OwnedCaptureSource Clone() {
      return new OwnedCaptureSource(this);
    }

    /// <summary>Field number for the "handle" field.</summary>
    public const int HandleFieldNumber = 1;
    private global::SelvaTo.Proto.FfiOwnedHandle handle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.FfiOwnedHandle Handle {
      get { return handle_; }
      set {
        handle_ = value;
      }
    }

    /// <summary>Field number for the "info" field.</summary>
    public const int InfoFieldNumber = 2;
    private global::SelvaTo.Proto.CaptureSourceInfo info_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.CaptureSourceInfo Info {
      get { return info_; }
      set {
        info_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as OwnedCaptureSource);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(OwnedCaptureSource other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Handle, other.Handle)) return false;
      if (!object.Equals(Info, other.Info)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (handle_ != null) hash ^= Handle.GetHashCode();
      if (info_ != null) hash ^= Info.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      output.WriteRawMessage(this);
    #else
      if (handle_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Handle);
      }
      if (info_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Info);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    #endif
    }

    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (handle_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Handle);
      }
      if (info_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Info);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
    #endif

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (handle_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Handle);
      }
      if (info_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Info);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(OwnedCaptureSource other) {
      if (other == null) {
        return;
      }
      if (other.handle_ != null) {
        if (handle_ == null) {
          Handle = new global::SelvaTo.Proto.FfiOwnedHandle();
        }
        Handle.MergeFrom(other.Handle);
      }
      if (other.info_ != null) {
        if (info_ == null) {
          Info = new global::SelvaTo.Proto.CaptureSourceInfo();
        }
        Info.MergeFrom(other.Info);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      input.ReadRawMessage(this);
    #else
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            if (handle_ == null) {
              Handle = new global::SelvaTo.Proto.FfiOwnedHandle();
            }
            input.ReadMessage(Handle);
            break;
          }
          case 18: {
            if (info_ == null) {
              Info = new global::SelvaTo.Proto.CaptureSourceInfo();
            }
            input.ReadMessage(Info);
            break;
          }
        }
      }
    #endif
    }

    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "protoc generated code references a would-be deprecated property")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (handle_ == null) {
              Handle = new global::SelvaTo.Proto.FfiOwnedHandle();
            }
            input.ReadMessage(Handle);
            break;
          }
          case 18: {
            if (info_ == null) {
              Info = new global::SelvaTo.Proto.CaptureSourceInfo();
            }
            input.ReadMessage(Info);
            break;
          }
        }
      }
    }
    #endif

  }
  #endregion

}

#endregion Designer generated code
