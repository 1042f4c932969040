/*
 * Defines two protobuf message classes for a publish-data exchange. The request carries a
 * participant handle, a data pointer and length, a reliability flag, two destination lists, a
 * topic and a request id; the response carries a single id. Each class records which optional
 * scalar fields are set in a private bit mask, except the topic, which uses a null reference, and
 * the getters return defaults for unset fields. Writing goes through WriteTo into InternalWriteTo,
 * which emits only set fields plus any preserved unknown fields. Reading goes through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on wire tags. CalculateSize
 * mirrors the write path so that its count matches what InternalWriteTo emits.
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
/// Publish data request
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class PublishDataRequest : pb::IMessage<PublishDataRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory builds a fresh, empty request for each parse, so parsed messages
  /// never share state.
  /// </summary>
  private static readonly pb::MessageParser<PublishDataRequest> _parser = new pb::MessageParser<PublishDataRequest>(() => new PublishDataRequest());
  /// <summary>
  /// Holds fields read with tags this class does not handle, so they survive a read-then-write
  /// round trip. It stays null until the first such field arrives.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Presence mask for the five optional scalars: 1 is the handle, 2 the data pointer, 4 the data
  /// length, 8 the reliable flag and 16 the request id. Setting only DataLen and Reliable leaves it
  /// at 12. The topic is not in this mask; a non-null reference marks it as present.
  /// </summary>
  private int _hasBits0;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PublishDataRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the message up by its position in RoomReflection's descriptor list, so the index must
    // match the order of messages there.
    get { return global::SelvaTo.Proto.RoomReflection.Descriptor.MessageTypes[17]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataRequest(PublishDataRequest other) : this() {
    // Copying the mask along with the values keeps the set/unset state, so a clone serializes
    // exactly the fields the source would.
    _hasBits0 = other._hasBits0;
    localParticipantHandle_ = other.localParticipantHandle_;
    dataPtr_ = other.dataPtr_;
    dataLen_ = other.dataLen_;
    reliable_ = other.reliable_;
    // The repeated lists are cloned into new lists rather than shared, so adding to a copy's
    // destinations leaves the source unchanged.
    destinationSids_ = other.destinationSids_.Clone();
    topic_ = other.topic_;
    destinationIdentities_ = other.destinationIdentities_.Clone();
    requestAsyncId_ = other.requestAsyncId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataRequest Clone() {
    return new PublishDataRequest(this);
  }

  /// <summary>Field number for the "local_participant_handle" field.</summary>
  public const int LocalParticipantHandleFieldNumber = 1;
  private readonly static ulong LocalParticipantHandleDefaultValue = 0UL;

  private ulong localParticipantHandle_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong LocalParticipantHandle {
    // An unset field reads as 0 even if the backing field holds an old value, because
    // ClearLocalParticipantHandle only drops the bit and leaves localParticipantHandle_ as it was.
    get { if ((_hasBits0 & 1) != 0) { return localParticipantHandle_; } else { return LocalParticipantHandleDefaultValue; } }
    set {
      // Setting the property marks the field present even for 0, so an explicit 0 is still written
      // on the wire.
      _hasBits0 |= 1;
      localParticipantHandle_ = value;
    }
  }
  /// <summary>Gets whether the "local_participant_handle" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasLocalParticipantHandle {
    get { return (_hasBits0 & 1) != 0; }
  }
  /// <summary>Clears the value of the "local_participant_handle" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearLocalParticipantHandle() {
    // Only the bit is cleared. HasLocalParticipantHandle becomes false and the getter falls back
    // to the default.
    _hasBits0 &= ~1;
  }

  /// <summary>Field number for the "data_ptr" field.</summary>
  public const int DataPtrFieldNumber = 2;
  private readonly static ulong DataPtrDefaultValue = 0UL;

  private ulong dataPtr_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong DataPtr {
    // Follows the same pattern as the handle, using bit 2. The value is held and serialized as a
    // plain unsigned 64-bit number.
    get { if ((_hasBits0 & 2) != 0) { return dataPtr_; } else { return DataPtrDefaultValue; } }
    set {
      _hasBits0 |= 2;
      dataPtr_ = value;
    }
  }
  /// <summary>Gets whether the "data_ptr" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasDataPtr {
    get { return (_hasBits0 & 2) != 0; }
  }
  /// <summary>Clears the value of the "data_ptr" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearDataPtr() {
    _hasBits0 &= ~2;
  }

  /// <summary>Field number for the "data_len" field.</summary>
  public const int DataLenFieldNumber = 3;
  private readonly static ulong DataLenDefaultValue = 0UL;

  private ulong dataLen_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong DataLen {
    // Uses bit 4. Nothing in this class checks DataLen against DataPtr; the two are set, compared
    // and serialized independently.
    get { if ((_hasBits0 & 4) != 0) { return dataLen_; } else { return DataLenDefaultValue; } }
    set {
      _hasBits0 |= 4;
      dataLen_ = value;
    }
  }
  /// <summary>Gets whether the "data_len" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasDataLen {
    get { return (_hasBits0 & 4) != 0; }
  }
  /// <summary>Clears the value of the "data_len" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearDataLen() {
    _hasBits0 &= ~4;
  }

  /// <summary>Field number for the "reliable" field.</summary>
  public const int ReliableFieldNumber = 4;
  private readonly static bool ReliableDefaultValue = false;

  private bool reliable_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Reliable {
    // Uses bit 8. An unset flag reads as false, the same as an explicit false, so HasReliable is
    // the only way to tell the two apart.
    get { if ((_hasBits0 & 8) != 0) { return reliable_; } else { return ReliableDefaultValue; } }
    set {
      _hasBits0 |= 8;
      reliable_ = value;
    }
  }
  /// <summary>Gets whether the "reliable" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasReliable {
    get { return (_hasBits0 & 8) != 0; }
  }
  /// <summary>Clears the value of the "reliable" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearReliable() {
    _hasBits0 &= ~8;
  }

  /// <summary>Field number for the "destination_sids" field.</summary>
  public const int DestinationSidsFieldNumber = 5;
  /// <summary>
  /// Tag 42 is field 5 with wire type 2 (5 &lt;&lt; 3 | 2), the length-delimited form in which each
  /// string entry is written.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_destinationSids_codec
      = pb::FieldCodec.ForString(42U);
  private readonly pbc::RepeatedField<string> destinationSids_ = new pbc::RepeatedField<string>();
  /// <summary>
  /// The attribute makes code that uses DestinationSids get an obsolete warning. The field is still
  /// serialized, compared and merged like the others.
  /// </summary>
  [global::System.ObsoleteAttribute]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<string> DestinationSids {
    get { return destinationSids_; }
  }

  /// <summary>Field number for the "topic" field.</summary>
  public const int TopicFieldNumber = 6;
  private readonly static string TopicDefaultValue = "";

  private string topic_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Topic {
    // Presence for the topic is the reference itself: null means unset and reads back as an empty
    // string.
    get { return topic_ ?? TopicDefaultValue; }
    set {
      // A null value throws instead of unsetting the field; call ClearTopic to unset it.
      topic_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "topic" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasTopic {
    get { return topic_ != null; }
  }
  /// <summary>Clears the value of the "topic" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearTopic() {
    topic_ = null;
  }

  /// <summary>Field number for the "destination_identities" field.</summary>
  public const int DestinationIdentitiesFieldNumber = 7;
  /// <summary>
  /// Tag 58 is field 7 with wire type 2 (7 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_destinationIdentities_codec
      = pb::FieldCodec.ForString(58U);
  private readonly pbc::RepeatedField<string> destinationIdentities_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<string> DestinationIdentities {
    // There is no setter; callers edit the returned list in place. The list is created with the
    // instance and is never null.
    get { return destinationIdentities_; }
  }

  /// <summary>Field number for the "request_async_id" field.</summary>
  public const int RequestAsyncIdFieldNumber = 8;
  private readonly static ulong RequestAsyncIdDefaultValue = 0UL;

  private ulong requestAsyncId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong RequestAsyncId {
    // Uses bit 16, the highest bit used in the mask.
    get { if ((_hasBits0 & 16) != 0) { return requestAsyncId_; } else { return RequestAsyncIdDefaultValue; } }
    set {
      _hasBits0 |= 16;
      requestAsyncId_ = value;
    }
  }
  /// <summary>Gets whether the "request_async_id" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasRequestAsyncId {
    get { return (_hasBits0 & 16) != 0; }
  }
  /// <summary>Clears the value of the "request_async_id" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearRequestAsyncId() {
    _hasBits0 &= ~16;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PublishDataRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PublishDataRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Comparing through the getters means an unset field equals one set to its default; for
    // example, an unset DataLen equals DataLen = 0.
    if (LocalParticipantHandle != other.LocalParticipantHandle) return false;
    if (DataPtr != other.DataPtr) return false;
    if (DataLen != other.DataLen) return false;
    if (Reliable != other.Reliable) return false;
    // RepeatedField equality compares entries in order, so the same destinations in a different
    // order make the messages unequal.
    if(!destinationSids_.Equals(other.destinationSids_)) return false;
    if (Topic != other.Topic) return false;
    if(!destinationIdentities_.Equals(other.destinationIdentities_)) return false;
    if (RequestAsyncId != other.RequestAsyncId) return false;
    // Unknown fields take part too, so two requests with identical known fields but different
    // preserved unknown data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in only the set scalars. Both lists always contribute, even when
    // empty.
    int hash = 1;
    if (HasLocalParticipantHandle) hash ^= LocalParticipantHandle.GetHashCode();
    if (HasDataPtr) hash ^= DataPtr.GetHashCode();
    if (HasDataLen) hash ^= DataLen.GetHashCode();
    if (HasReliable) hash ^= Reliable.GetHashCode();
    hash ^= destinationSids_.GetHashCode();
    if (HasTopic) hash ^= Topic.GetHashCode();
    hash ^= destinationIdentities_.GetHashCode();
    if (HasRequestAsyncId) hash ^= RequestAsyncId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Produces a JSON-like text form for logging and the debugger display, not for parsing back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes into InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is (field number << 3) | wire type. Fields 1 to 4 and field 8 are varints (wire
    // type 0), which gives tags 8, 16, 24, 32 and 64.
    if (HasLocalParticipantHandle) {
      output.WriteRawTag(8);
      output.WriteUInt64(LocalParticipantHandle);
    }
    if (HasDataPtr) {
      output.WriteRawTag(16);
      output.WriteUInt64(DataPtr);
    }
    if (HasDataLen) {
      output.WriteRawTag(24);
      output.WriteUInt64(DataLen);
    }
    // A flag explicitly set to false is still written: tag 32 followed by a single 0 byte.
    if (HasReliable) {
      output.WriteRawTag(32);
      output.WriteBool(Reliable);
    }
    // Writes one tag-42 entry per string, in list order, and writes nothing when the list is
    // empty.
    destinationSids_.WriteTo(ref output, _repeated_destinationSids_codec);
    if (HasTopic) {
      output.WriteRawTag(50);
      output.WriteString(Topic);
    }
    destinationIdentities_.WriteTo(ref output, _repeated_destinationIdentities_codec);
    if (HasRequestAsyncId) {
      output.WriteRawTag(64);
      output.WriteUInt64(RequestAsyncId);
    }
    // Unknown fields are emitted last, after the known ones, regardless of where they appeared
    // when read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Sums the same parts InternalWriteTo emits, in the same order. The two must be kept in step
    // whenever a field is added or changed.
    int size = 0;
    if (HasLocalParticipantHandle) {
      // One byte covers the tag because every field number here is below 16. The varint adds 1 to
      // 10 bytes, so a handle of 300 costs 1 + 2 = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(LocalParticipantHandle);
    }
    if (HasDataPtr) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(DataPtr);
    }
    if (HasDataLen) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(DataLen);
    }
    if (HasReliable) {
      // One tag byte plus one byte for the bool, whether it is true or false.
      size += 1 + 1;
    }
    size += destinationSids_.CalculateSize(_repeated_destinationSids_codec);
    if (HasTopic) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so a topic "abc" costs 1
      // + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Topic);
    }
    size += destinationIdentities_.CalculateSize(_repeated_destinationIdentities_codec);
    if (HasRequestAsyncId) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(RequestAsyncId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PublishDataRequest other) {
    // A null source is ignored rather than rejected, leaving this message unchanged.
    if (other == null) {
      return;
    }
    // Scalars are copied only when set in the source, so a value set here survives a merge from a
    // message where that field is unset.
    if (other.HasLocalParticipantHandle) {
      LocalParticipantHandle = other.LocalParticipantHandle;
    }
    if (other.HasDataPtr) {
      DataPtr = other.DataPtr;
    }
    if (other.HasDataLen) {
      DataLen = other.DataLen;
    }
    if (other.HasReliable) {
      Reliable = other.Reliable;
    }
    // Repeated fields append rather than replace: merging ["a"] into ["b"] gives ["b", "a"].
    destinationSids_.Add(other.destinationSids_);
    if (other.HasTopic) {
      Topic = other.Topic;
    }
    destinationIdentities_.Add(other.destinationIdentities_);
    if (other.HasRequestAsyncId) {
      RequestAsyncId = other.RequestAsyncId;
    }
    // Unknown fields from both messages are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage feeds the stream into InternalMergeFrom. Because it merges, calling it on a
    // non-empty message appends to the lists and overwrites the scalars present in the input.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // A zero tag means the input is exhausted, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group. Returning here hands control back to the reader that
      // opened the group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognized tags go to the unknown set and are written back out on serialization.
            // This includes a known field number sent with a different wire type, such as tag 10
            // for field 1.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A scalar that appears more than once in the input is simply overwritten, so the last
            // occurrence wins.
            LocalParticipantHandle = input.ReadUInt64();
            break;
          }
          case 16: {
            DataPtr = input.ReadUInt64();
            break;
          }
          case 24: {
            DataLen = input.ReadUInt64();
            break;
          }
          case 32: {
            Reliable = input.ReadBool();
            break;
          }
          case 42: {
            // Each tag-42 occurrence appends one string, so entries accumulate across occurrences
            // and across earlier merges.
            destinationSids_.AddEntriesFrom(ref input, _repeated_destinationSids_codec);
            break;
          }
          case 50: {
            // ReadString returns a non-null string, so reading a topic always makes HasTopic true,
            // even when the topic is empty.
            Topic = input.ReadString();
            break;
          }
          case 58: {
            destinationIdentities_.AddEntriesFrom(ref input, _repeated_destinationIdentities_codec);
            break;
          }
          case 64: {
            RequestAsyncId = input.ReadUInt64();
            break;
          }
        }
    }
  }
}

/// <summary>
/// Publish data response
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class PublishDataResponse : pb::IMessage<PublishDataResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Parser for the response; like the request's parser, it builds a fresh instance for each parse.
  /// </summary>
  private static readonly pb::MessageParser<PublishDataResponse> _parser = new pb::MessageParser<PublishDataResponse>(() => new PublishDataResponse());
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Only bit 1 is used, and it marks AsyncId as set.
  /// </summary>
  private int _hasBits0;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PublishDataResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 18 in RoomReflection's message list, which must match that list's order.
    get { return global::SelvaTo.Proto.RoomReflection.Descriptor.MessageTypes[18]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataResponse(PublishDataResponse other) : this() {
    _hasBits0 = other._hasBits0;
    asyncId_ = other.asyncId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PublishDataResponse Clone() {
    return new PublishDataResponse(this);
  }

  /// <summary>Field number for the "async_id" field.</summary>
  public const int AsyncIdFieldNumber = 1;
  private readonly static ulong AsyncIdDefaultValue = 0UL;

  private ulong asyncId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong AsyncId {
    // An unset id reads as 0, so use HasAsyncId to tell an unset id from an explicit 0.
    get { if ((_hasBits0 & 1) != 0) { return asyncId_; } else { return AsyncIdDefaultValue; } }
    set {
      _hasBits0 |= 1;
      asyncId_ = value;
    }
  }
  /// <summary>Gets whether the "async_id" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasAsyncId {
    get { return (_hasBits0 & 1) != 0; }
  }
  /// <summary>Clears the value of the "async_id" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearAsyncId() {
    _hasBits0 &= ~1;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PublishDataResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PublishDataResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares through the getter, so an unset id equals an explicit 0.
    if (AsyncId != other.AsyncId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An explicit 0 XORs in the hash of 0UL, which is 0, so it hashes the same as the unset case,
    // consistent with Equals.
    if (HasAsyncId) hash ^= AsyncId.GetHashCode();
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
    if (HasAsyncId) {
      // Tag 8 is field 1 as a varint. An explicitly set 0 is still written, taking two bytes.
      output.WriteRawTag(8);
      output.WriteUInt64(AsyncId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasAsyncId) {
      // One tag byte plus the varint length of the id; an id of 127 costs 2 bytes and an id of 128
      // costs 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(AsyncId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PublishDataResponse other) {
    if (other == null) {
      return;
    }
    // Overwrites the id only when the source has one set; otherwise the current value and its bit
    // stay as they were.
    if (other.HasAsyncId) {
      AsyncId = other.AsyncId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Works like the request's loop: a zero tag ends the input, an end-group tag returns, and any
    // tag other than 8 is kept as an unknown field.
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
            // If the id appears more than once, the last value read is kept.
            AsyncId = input.ReadUInt64();
            break;
          }
        }
    }
  }
}

#endregion
}

#endregion Designer generated code
