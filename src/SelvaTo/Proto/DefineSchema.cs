/*
 * Two protobuf messages for defining a schema. DefineSchemaRequest carries a participant handle, a
 * nested DataTrackSchemaId, a definition string and a request async id, and DefineSchemaResponse
 * carries one async id. Each message parses itself in InternalMergeFrom, which dispatches on wire
 * tags and keeps unrecognized fields in _unknownFields so they are written back out, and
 * serializes itself in InternalWriteTo in field-number order. Scalar fields track explicit
 * presence in the _hasBits0 mask, and the string and nested message do so by being non-null, so
 * only set fields are written, hashed or merged. CalculateSize mirrors InternalWriteTo byte for
 * byte and must change with it.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;

namespace SelvaTo.Proto
{
    /// <summary>
    /// The debugger shows this request as its JSON diagnostic text from ToString.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class DefineSchemaRequest : IMessage<DefineSchemaRequest>, IMessage, IEquatable<DefineSchemaRequest>, IDeepCloneable<DefineSchemaRequest>, IBufferMessage
    {
        /// <summary>
        /// Null until an unrecognized field is read or merged in.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Bit value 1 marks LocalParticipantHandle as set and bit value 2 marks RequestAsyncId;
        /// SchemaId and Definition use null instead of a bit.
        /// </summary>
        private int _hasBits0;
        public const int LocalParticipantHandleFieldNumber = 1;
        private ulong localParticipantHandle_;
        public const int SchemaIdFieldNumber = 2;
        private DataTrackSchemaId schemaId_;
        public const int DefinitionFieldNumber = 3;
        private string definition_;
        public const int RequestAsyncIdFieldNumber = 4;
        private ulong requestAsyncId_;

        public static MessageParser<DefineSchemaRequest> Parser { get; } = new(() => new DefineSchemaRequest());
        /// <summary>
        /// Looked up by position in the DataTrack reflection descriptor's message list.
        /// </summary>
        public static MessageDescriptor Descriptor => DataTrackReflection.Descriptor.MessageTypes[35];
        MessageDescriptor IMessage.Descriptor => Descriptor;
        private static readonly ulong LocalParticipantHandleDefaultValue = 0UL;
        private static readonly string DefinitionDefaultValue = "";
        private static readonly ulong RequestAsyncIdDefaultValue = 0UL;
        public DefineSchemaRequest() { }
        /// <summary>
        /// Deep copy: the nested SchemaId is cloned so later edits to the copy don't reach the
        /// source, the string is shared because strings are immutable, and presence bits are copied
        /// so both serialize the same fields.
        /// </summary>
        public DefineSchemaRequest(DefineSchemaRequest other) : this() 
        {
            _hasBits0 = other._hasBits0;
            localParticipantHandle_ = other.localParticipantHandle_;
            schemaId_ = other.schemaId_ != null ? other.schemaId_.Clone() : null;
            definition_ = other.definition_;
            requestAsyncId_ = other.requestAsyncId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }
        
        public DefineSchemaRequest Clone() => new DefineSchemaRequest(this);

        public ulong LocalParticipantHandle
        {
            // Returns 0 when the bit is clear even if an older value is still stored, because
            // ClearLocalParticipantHandle resets only the bit.
            get => (_hasBits0 & 1) != 0 ? localParticipantHandle_ : LocalParticipantHandleDefaultValue;
            set
            {
                // Setting marks presence even for 0, so an explicit 0 is still written with tag 8.
                _hasBits0 |= 1;
                localParticipantHandle_ = value;
            }
        }

        public bool HasLocalParticipantHandle => (_hasBits0 & 1) != 0;

        public void ClearLocalParticipantHandle() => _hasBits0 &= ~1;

        public DataTrackSchemaId SchemaId
        {
            get => schemaId_;
            set => schemaId_ = value;
        }

        public string Definition
        {
            get => definition_ ?? DefinitionDefaultValue;
            // Null throws ArgumentNullException; ClearDefinition is the way to remove the field,
            // since null is how absence is stored.
            set => definition_ = pb::ProtoPreconditions.CheckNotNull(value, nameof(value));
        }

        /// <summary>
        /// An explicitly set empty string counts as present and is serialized.
        /// </summary>
        public bool HasDefinition => definition_ != null;

        public void ClearDefinition() => definition_ = null;

        public ulong RequestAsyncId
        {
            get => (_hasBits0 & 2) != 0 ? requestAsyncId_ : RequestAsyncIdDefaultValue;
            set
            {
                _hasBits0 |= 2;
                requestAsyncId_ = value;
            }
        }

        public bool HasRequestAsyncId => (_hasBits0 & 2) != 0;

        public void ClearRequestAsyncId() => _hasBits0 &= ~2;

        public override bool Equals(object other) => Equals(other as DefineSchemaRequest);
        /// <summary>
        /// Compares through the getters, so an unset scalar or string equals one set to its
        /// default; object.Equals treats two null SchemaIds as equal.
        /// </summary>
        public bool Equals(DefineSchemaRequest other)
        {
            if (ReferenceEquals(other, null)) 
                return false;
            if (ReferenceEquals(other, this)) 
                return true;
            if (LocalParticipantHandle != other.LocalParticipantHandle) return false;
            if (!object.Equals(SchemaId, other.SchemaId)) return false;
            if (Definition != other.Definition) return false;
            if (RequestAsyncId != other.RequestAsyncId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each present field, so an empty message hashes to 1.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasLocalParticipantHandle) hash ^= LocalParticipantHandle.GetHashCode();
            if (schemaId_ != null) hash ^= SchemaId.GetHashCode();
            if (HasDefinition) hash ^= Definition.GetHashCode();
            if (HasRequestAsyncId) hash ^= RequestAsyncId.GetHashCode();
            if (_unknownFields != null)  hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        /// <summary>
        /// Each tag is the field number shifted left three bits plus the wire type: 8 is field 1
        /// varint, 18 is field 2 length-delimited, 26 is field 3 length-delimited and 32 is field 4
        /// varint.
        /// </summary>
        void pb::IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasLocalParticipantHandle)
            {
                output.WriteRawTag(8);
                output.WriteUInt64(LocalParticipantHandle);
            }

            // The nested message is written with a length prefix after tag 18.
            if (schemaId_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(SchemaId);
            }

            if (HasDefinition)
            {
                output.WriteRawTag(26);
                output.WriteString(Definition);
            }

            if (HasRequestAsyncId)
            {
                output.WriteRawTag(32);
                output.WriteUInt64(RequestAsyncId);
            }

            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        /// <summary>
        /// Every tag takes 1 byte because all field numbers are below 16; a handle of 300 needs a
        /// 2-byte varint, so that field adds 3.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (HasLocalParticipantHandle) size += 1 + CodedOutputStream.ComputeUInt64Size(LocalParticipantHandle);

            if (schemaId_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(SchemaId);

            if (HasDefinition) size += 1 + CodedOutputStream.ComputeStringSize(Definition);

            if (HasRequestAsyncId) size += 1 + CodedOutputStream.ComputeUInt64Size(RequestAsyncId);

            if (_unknownFields != null) 
                size += _unknownFields.CalculateSize();

            return size;
        }

        /// <summary>
        /// Scalars and the string are overwritten only when present in other; SchemaId is merged
        /// into the existing nested message instead of replaced, and unknown fields accumulate.
        /// </summary>
        public void MergeFrom(DefineSchemaRequest other)
        {
            if (ReferenceEquals(other, null)) return;
            if (other.HasLocalParticipantHandle) LocalParticipantHandle = other.LocalParticipantHandle;
            if (other.schemaId_ != null)
            {
                // Creates the target first, because SchemaId is null until assigned and the merge
                // below needs an instance.
                if (schemaId_ == null) SchemaId = new DataTrackSchemaId();

                SchemaId.MergeFrom(other.SchemaId);
            }

            if (other.HasDefinition) Definition = other.Definition;
            if (other.HasRequestAsyncId) RequestAsyncId = other.RequestAsyncId;

            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void pb::IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 is an end-group marker, so parsing of this message stops there and
                // leaves the rest to the enclosing reader.
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    default:
                        // Unrecognized tags are kept instead of dropped, including a known field
                        // number arriving with another wire type, such as tag 10 for field 1.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        LocalParticipantHandle = input.ReadUInt64();
                        break;
                    case 18:
                        // A repeated field 2 merges into the SchemaId already read rather than
                        // replacing it.
                        if (schemaId_ == null) SchemaId = new DataTrackSchemaId();

                        input.ReadMessage(SchemaId);
                        break;
                    case 26:
                        // A repeated scalar or string tag overwrites the earlier value, so the
                        // last one read wins.
                        Definition = input.ReadString();
                        break;
                    case 32:
                        RequestAsyncId = input.ReadUInt64();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Response message with a single async id, whose presence is bit value 1 of _hasBits0.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class DefineSchemaResponse : IMessage<DefineSchemaResponse>, IMessage, IEquatable<DefineSchemaResponse>, IDeepCloneable<DefineSchemaResponse>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        private int _hasBits0;
        public const int AsyncIdFieldNumber = 1;
        private ulong asyncId_;

        public static MessageParser<DefineSchemaResponse> Parser { get; } = new(() => new DefineSchemaResponse());
        public static MessageDescriptor Descriptor => DataTrackReflection.Descriptor.MessageTypes[36];
        MessageDescriptor IMessage.Descriptor => Descriptor;

        private static readonly ulong AsyncIdDefaultValue = 0UL;
        public DefineSchemaResponse() {}
        public DefineSchemaResponse(DefineSchemaResponse other) : this() 
        {
            // Copies presence together with the value so the copy serializes the same fields.
            _hasBits0 = other._hasBits0;
            asyncId_ = other.asyncId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public DefineSchemaResponse Clone() => new DefineSchemaResponse(this);

        public ulong AsyncId
        {
            // Reads 0 when unset, and ClearAsyncId leaves the old value stored but hidden.
            get => (_hasBits0 & 1) != 0 ? asyncId_ : AsyncIdDefaultValue;
            set
            {
                _hasBits0 |= 1;
                asyncId_ = value;
            }
        }

        public bool HasAsyncId => (_hasBits0 & 1) != 0;

        public void ClearAsyncId() => _hasBits0 &= ~1;

        public override bool Equals(object other) => Equals(other as DefineSchemaResponse);
        public bool Equals(DefineSchemaResponse other)
        {
            if (ReferenceEquals(other, null)) 
                return false;
            if (ReferenceEquals(other, this)) 
                return true;
            // Compares getter values, so an unset id equals one set to 0.
            if (AsyncId != other.AsyncId) 
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// An empty response hashes to 1, the same as the request.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasAsyncId) hash ^= AsyncId.GetHashCode();
            if (_unknownFields != null) 
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void pb::IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasAsyncId)
            {
                // Tag 8 is field 1 with varint wire type.
                output.WriteRawTag(8);
                output.WriteUInt64(AsyncId);
            }

            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // A set AsyncId of 0 still costs 2 bytes: 1 for the tag and 1 for the varint.
            if (HasAsyncId) size += 1 + pb::CodedOutputStream.ComputeUInt64Size(AsyncId);

            if (_unknownFields != null) size += _unknownFields.CalculateSize();

            return size;
        }

        public void MergeFrom(DefineSchemaResponse other)
        {
            if (other == null) return;
            if (other.HasAsyncId) AsyncId = other.AsyncId;

            // Unknown fields from other are merged into this message's set even when neither has
            // known fields set.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void pb::IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Stops at an end-group marker, as in the request parser.
                if ((tag & 7) == 4)
                    return;

                switch (tag)
                {
                    default:
                        // Unrecognized fields are kept for re-serialization.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        // If tag 8 repeats, the last value read wins.
                        AsyncId = input.ReadUInt64();
                        break;
                }
            }
        }
    }
}
