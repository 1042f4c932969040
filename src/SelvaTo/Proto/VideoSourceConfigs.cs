/*
 * Defines two protocol buffer message classes for video source settings: one with a resolution, a
 * frame rate and a pattern, and one with only a resolution and a frame rate. Each class keeps the
 * nested resolution message as a reference that is null when absent, and records whether each
 * scalar field is set in a bit mask, so unset getters return defaults. Writing goes from WriteTo
 * through InternalWriteTo, and parsing goes from Parser or MergeFrom(CodedInputStream) through
 * InternalMergeFrom. Tags that a class does not handle are kept in an unknown-field set and
 * written back out. CalculateSize has to agree with InternalWriteTo byte for byte.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace SelvaTo.Proto {

  #region Messages
  /// <summary>
  /// The debugger shows the ToString() JSON text, without quotes, for instances of this class.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class PatternVideoSourceConfig : pb::IMessage<PatternVideoSourceConfig>, pb::IBufferMessage {
    /// <summary>
    /// Holds fields read from input whose tags this class does not handle. It is null until the
    /// first such field arrives, and its contents are written after the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence mask: bit value 1 marks FramerateFps as set and bit value 2 marks Pattern.
    /// Resolution needs no bit because null already means absent.
    /// </summary>
    private int _hasBits0;
    /// <summary>
    /// Shared parser whose factory creates a fresh empty instance for each parse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] private static readonly pb::MessageParser<PatternVideoSourceConfig> _parser = new pb::MessageParser<PatternVideoSourceConfig>(() => new PatternVideoSourceConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PatternVideoSourceConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in CaptureReflection's descriptor, so
      // the index has to follow that descriptor's message order.
      get { return global::SelvaTo.Proto.CaptureReflection.Descriptor.MessageTypes[0]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PatternVideoSourceConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PatternVideoSourceConfig(PatternVideoSourceConfig other) : this() {
      // The mask is copied together with the raw fields, so presence is identical in the copy,
      // including an old value hidden behind a cleared bit.
      _hasBits0 = other._hasBits0;
      // The nested message is deep-copied, so editing the clone's resolution leaves the source
      // untouched; the uint and enum fields copy by value.
      resolution_ = other.resolution_ != null ? other.resolution_.Clone() : null;
      framerateFps_ = other.framerateFps_;
      pattern_ = other.pattern_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PatternVideoSourceConfig Clone() {
      return new PatternVideoSourceConfig(this);
    }

    /// <summary>Field number for the "resolution" field.</summary>
    public const int ResolutionFieldNumber = 1;
    /// <summary>
    /// Null means the resolution field is absent. The setter keeps no presence bit, so assigning
    /// null drops the field from output and from hashing.
    /// </summary>
    private global::SelvaTo.Proto.VideoSourceResolution resolution_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.VideoSourceResolution Resolution {
      get { return resolution_; }
      set {
        resolution_ = value;
      }
    }

    /// <summary>Field number for the "framerate_fps" field.</summary>
    public const int FramerateFpsFieldNumber = 2;
    private readonly static uint FramerateFpsDefaultValue = 0;

    private uint framerateFps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint FramerateFps {
      // The getter reads through the mask. After ClearFramerateFps, framerateFps_ may still hold
      // an old value such as 30, but the getter returns 0.
      get { if ((_hasBits0 & 1) != 0) { return framerateFps_; } else { return FramerateFpsDefaultValue; } }
      set {
        // Setting any value, even 0, marks the field present, so it is serialized: FramerateFps =
        // 0 writes tag 16 followed by a zero byte.
        _hasBits0 |= 1;
        framerateFps_ = value;
      }
    }
    /// <summary>Gets whether the "framerate_fps" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFramerateFps {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "framerate_fps" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFramerateFps() {
      // Only the bit is cleared. The stored value stays, but the getter, writing, hashing and
      // merging all skip it.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "pattern" field.</summary>
    public const int PatternFieldNumber = 3;
    /// <summary>
    /// An unset Pattern reads as Pattern.Gradient.
    /// </summary>
    private readonly static global::SelvaTo.Proto.Pattern PatternDefaultValue = global::SelvaTo.Proto.Pattern.Gradient;

    private global::SelvaTo.Proto.Pattern pattern_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.Pattern Pattern {
      get { if ((_hasBits0 & 2) != 0) { return pattern_; } else { return PatternDefaultValue; } }
      set {
        // Uses bit value 2, which is independent of the frame rate bit, so either field can be set
        // or cleared alone.
        _hasBits0 |= 2;
        pattern_ = value;
      }
    }
    /// <summary>Gets whether the "pattern" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPattern {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "pattern" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPattern() {
      _hasBits0 &= ~2;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast yields null for any other type, so the typed overload returns false for it.
      return Equals(other as PatternVideoSourceConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PatternVideoSourceConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a null on either side and otherwise defers to the resolution
      // message's own equality.
      if (!object.Equals(Resolution, other.Resolution)) return false;
      // The comparison goes through the getters, so an unset scalar is compared as its default
      // value.
      if (FramerateFps != other.FramerateFps) return false;
      if (Pattern != other.Pattern) return false;
      // Unknown fields count toward equality: two configs with identical known fields still differ
      // if only one carried unrecognized data.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only the fields that are present, plus the unknown set when it
      // is non-null.
      int hash = 1;
      if (resolution_ != null) hash ^= Resolution.GetHashCode();
      if (HasFramerateFps) hash ^= FramerateFps.GetHashCode();
      if (HasPattern) hash ^= Pattern.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON diagnostic text, which is also what the debugger display shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order. Each tag is (field number << 3) | wire type: 10
      // is field 1 length-delimited, 16 is field 2 varint, and 24 is field 3 varint.
      if (resolution_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the nested message's length prefix and then its body.
        output.WriteMessage(Resolution);
      }
      if (HasFramerateFps) {
        output.WriteRawTag(16);
        output.WriteUInt32(FramerateFps);
      }
      if (HasPattern) {
        output.WriteRawTag(24);
        // The enum goes out as its integer value, encoded as a varint.
        output.WriteEnum((int) Pattern);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, so unrecognized data survives a
        // parse-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each "1 +" counts the one-byte tag. For example, FramerateFps = 30 alone gives 1 + 1 = 2
      // bytes, while 300 needs a two-byte varint and gives 3.
      int size = 0;
      if (resolution_ != null) {
        // The computed size includes the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Resolution);
      }
      if (HasFramerateFps) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FramerateFps);
      }
      if (HasPattern) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Pattern);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PatternVideoSourceConfig other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // The nested message is merged field by field into this instance's own resolution, not
      // replaced. A new one is created first if none exists, so the other's object is never
      // shared.
      if (other.resolution_ != null) {
        if (resolution_ == null) {
          Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
        }
        Resolution.MergeFrom(other.Resolution);
      }
      // Only fields that are present in other overwrite this instance. Merging {Pattern set} into
      // {FramerateFps = 30} keeps 30 and adds the pattern.
      if (other.HasFramerateFps) {
        FramerateFps = other.FramerateFps;
      }
      if (other.HasPattern) {
        Pattern = other.Pattern;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom, which adds to the current contents instead of
      // clearing them first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // The low three bits hold the wire type, and 4 marks the end of a group. Parsing stops
        // here and hands control back to the enclosing reader.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch (tag) {
          default:
            // The switch matches exact tag values, so an unlisted tag, or a known field number
            // with a different wire type (such as 18 for field 2), is stored as unknown.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When field 1 appears more than once, each occurrence is merged into the same
            // resolution instance.
            if (resolution_ == null) {
              Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
            }
            input.ReadMessage(Resolution);
            break;
          }
          case 16: {
            // When the frame rate appears more than once, the last value read wins.
            FramerateFps = input.ReadUInt32();
            break;
          }
          case 24: {
            // The cast has no range check, so numbers outside the enum's named values are kept as
            // they are.
            Pattern = (global::SelvaTo.Proto.Pattern) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Uses the same field numbers and tags as the pattern config for resolution and frame rate, but
  /// has no pattern field. A tag 24 read here therefore lands in the unknown fields and is written
  /// back unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ClockVideoSourceConfig : pb::IMessage<ClockVideoSourceConfig>, pb::IBufferMessage {
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Only bit value 1 is used, and it marks FramerateFps.
    /// </summary>
    private int _hasBits0;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] private static readonly pb::MessageParser<ClockVideoSourceConfig> _parser = new pb::MessageParser<ClockVideoSourceConfig>(() => new ClockVideoSourceConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ClockVideoSourceConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 ties this class to the second message type in CaptureReflection's descriptor.
      get { return global::SelvaTo.Proto.CaptureReflection.Descriptor.MessageTypes[1]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClockVideoSourceConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClockVideoSourceConfig(ClockVideoSourceConfig other) : this() {
      // The mask and the raw frame rate are copied together, so presence is identical in the copy.
      _hasBits0 = other._hasBits0;
      resolution_ = other.resolution_ != null ? other.resolution_.Clone() : null;
      framerateFps_ = other.framerateFps_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClockVideoSourceConfig Clone() {
      return new ClockVideoSourceConfig(this);
    }

    /// <summary>Field number for the "resolution" field.</summary>
    public const int ResolutionFieldNumber = 1;
    private global::SelvaTo.Proto.VideoSourceResolution resolution_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SelvaTo.Proto.VideoSourceResolution Resolution {
      get { return resolution_; }
      set {
        // Assigning null removes the resolution from output, equality and hashing.
        resolution_ = value;
      }
    }

    /// <summary>Field number for the "framerate_fps" field.</summary>
    public const int FramerateFpsFieldNumber = 2;
    private readonly static uint FramerateFpsDefaultValue = 0;

    private uint framerateFps_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint FramerateFps {
      // Returns 0 whenever bit 1 is clear, whatever framerateFps_ holds.
      get { if ((_hasBits0 & 1) != 0) { return framerateFps_; } else { return FramerateFpsDefaultValue; } }
      set {
        _hasBits0 |= 1;
        framerateFps_ = value;
      }
    }
    /// <summary>Gets whether the "framerate_fps" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFramerateFps {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "framerate_fps" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFramerateFps() {
      // Clears the presence bit only and leaves the stored value hidden.
      _hasBits0 &= ~1;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Objects of any other type become null here and compare unequal.
      return Equals(other as ClockVideoSourceConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ClockVideoSourceConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Resolution, other.Resolution)) return false;
      // Compares getter values, so an unset frame rate is compared as 0.
      if (FramerateFps != other.FramerateFps) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only present fields and a non-null unknown set change the starting value of 1.
      if (resolution_ != null) hash ^= Resolution.GetHashCode();
      if (HasFramerateFps) hash ^= FramerateFps.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes tag 10 for the length-delimited resolution, then tag 16 for the varint frame rate,
      // in field-number order.
      if (resolution_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Resolution);
      }
      if (HasFramerateFps) {
        output.WriteRawTag(16);
        output.WriteUInt32(FramerateFps);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo. With no resolution and FramerateFps = 60, the size is 1 + 1 = 2
      // bytes.
      int size = 0;
      if (resolution_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Resolution);
      }
      if (HasFramerateFps) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FramerateFps);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ClockVideoSourceConfig other) {
      if (other == null) {
        return;
      }
      // A copy of other's resolution is merged into this instance's own object, which is created
      // first when missing.
      if (other.resolution_ != null) {
        if (resolution_ == null) {
          Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
        }
        Resolution.MergeFrom(other.Resolution);
      }
      // An absent frame rate in other leaves this instance's value unchanged.
      if (other.HasFramerateFps) {
        FramerateFps = other.FramerateFps;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing adds to the existing contents; clearing them is up to the caller.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // A wire type of 4 ends a group, so parsing returns here to the enclosing reader.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch (tag) {
          default:
            // Pattern data (tag 24) and any other unlisted tag are kept here so they can be
            // written back later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (resolution_ == null) {
              Resolution = new global::SelvaTo.Proto.VideoSourceResolution();
            }
            input.ReadMessage(Resolution);
            break;
          }
          case 16: {
            // When the frame rate appears more than once, the last value read wins.
            FramerateFps = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
