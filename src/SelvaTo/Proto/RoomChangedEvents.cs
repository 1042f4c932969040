/*
 * Defines four protobuf message classes for room change events: E2eeStateChanged carries an
 * optional participant identity and encryption state, ActiveSpeakersChanged a list of identities,
 * and RoomMetadataChanged and RoomSidChanged one optional string each. Every class follows the
 * same cycle: InternalMergeFrom reads tagged fields from a parse context, InternalWriteTo emits
 * only the fields that are present, and CalculateSize predicts that output byte for byte. Optional
 * strings mark presence by being non-null, and the enum marks it by a bit in a private mask.
 * Fields with tags the class does not know are kept in an UnknownFieldSet, so they survive a
 * parse-and-write round trip.
 */
using System;
using SelvaTo.Proto;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

#pragma warning disable CS8632, CS8600, CS8601, CS8618, CS8602

namespace SelvaTo.Proto
{
    /// <summary>
    /// Holds at most one participant identity (field 1) and one EncryptionState (field 2), each
    /// independently present or absent, so a reader can tell "not sent" apart from "sent as the
    /// default".
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class E2eeStateChanged : IMessage<E2eeStateChanged>, IMessage, IEquatable<E2eeStateChanged>, IDeepCloneable<E2eeStateChanged>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Bit 0 records whether State was set; the string field needs no bit because null already
        /// means absent.
        /// </summary>
        private int _hasBits0;
        public const int ParticipantIdentityFieldNumber = 1;
        /// <summary>
        /// The shared parser builds an empty instance with the lambda and then merges the input
        /// into it, so parsing is MergeFrom on a fresh object.
        /// </summary>
        private static readonly MessageParser<E2eeStateChanged> _parser = new MessageParser<E2eeStateChanged>(() => new E2eeStateChanged());
        public static MessageParser<E2eeStateChanged> Parser => _parser;

        /// <summary>
        /// Looked up by position in the reflection file's message list, so this index must match
        /// the order of messages in that descriptor.
        /// </summary>
        public static MessageDescriptor Descriptor =>
            RoomReflection.Descriptor.MessageTypes[73];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public E2eeStateChanged() { }

        /// <summary>
        /// Copies the presence bits along with the values, so a clone reports the same Has*
        /// answers; strings are immutable and can be shared, while unknown fields get their own
        /// copy.
        /// </summary>
        public E2eeStateChanged(E2eeStateChanged other) : this()
        {
            _hasBits0 = other._hasBits0;
            participantIdentity_ = other.participantIdentity_;
            state_ = other.state_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public E2eeStateChanged Clone() => new E2eeStateChanged(this);

        public string ParticipantIdentity
        {
            // Reading an unset field yields the empty string but leaves it unset, so
            // HasParticipantIdentity stays false.
            get => participantIdentity_ ?? ParticipantIdentityDefaultValue;
            // Null is rejected with an exception rather than stored; use ClearParticipantIdentity
            // to mark the field absent.
            set => participantIdentity_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value));
        }

        public bool HasParticipantIdentity => participantIdentity_ != null;
        public void ClearParticipantIdentity() => participantIdentity_ = null;
        private string participantIdentity_;

        public const int StateFieldNumber = 2;

        public EncryptionState State
        {
            // When bit 0 is clear, the getter returns EncryptionState.New even if state_ still
            // holds an older value.
            get => (_hasBits0 & 1) != 0 ? state_ : StateDefaultValue;
            set
            {
                _hasBits0 |= 1;
                state_ = value;
            }
        }

        public bool HasState => (_hasBits0 & 1) != 0;
        /// <summary>
        /// Only the presence bit is cleared; state_ keeps its old value, which the getter then
        /// ignores.
        /// </summary>
        public void ClearState() => _hasBits0 &= ~1;
        private EncryptionState state_;

        public override bool Equals(object other) => Equals(other as E2eeStateChanged);

        /// <summary>
        /// Compares through the getters, so an unset identity and one set to "" count as equal
        /// here, and the retained unknown fields must also match.
        /// </summary>
        public bool Equals(E2eeStateChanged other)
        {
            if (other == null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ParticipantIdentity != other.ParticipantIdentity) return false;
            if (State != other.State) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each present field and of the unknown fields.
        /// </summary>
        public override int GetHashCode()
        {
            int h = 1;
            if (HasParticipantIdentity) h ^= ParticipantIdentity.GetHashCode();
            if (HasState) h ^= State.GetHashCode();
            if (_unknownFields != null) h ^= _unknownFields.GetHashCode();
            return h;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Tag 10 is field 1 with wire type 2 (length-prefixed), and tag 16 is field 2 with
            // wire type 0 (varint); absent fields write nothing.
            if (HasParticipantIdentity) { output.WriteRawTag(10); output.WriteString(ParticipantIdentity); }
            if (HasState) { output.WriteRawTag(16); output.WriteEnum((int)State); }
            if (_unknownFields != null) _unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Each tag fits in one byte; the string costs a length varint plus its UTF-8 bytes, so
            // "ab" adds 1 + 1 + 2 = 4.
            if (HasParticipantIdentity) size += 1 + CodedOutputStream.ComputeStringSize(ParticipantIdentity);
            // An enum is sized as a varint of its int value, so a value of 1 adds 1 + 1 = 2 bytes.
            if (HasState) size += 1 + CodedOutputStream.ComputeEnumSize((int)State);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        /// <summary>
        /// Overwrites only fields that are present on other, so merging a message with no state
        /// leaves this one's State and its presence bit as they were.
        /// </summary>
        public void MergeFrom(E2eeStateChanged other)
        {
            if (other == null) return;
            if (other.HasParticipantIdentity) ParticipantIdentity = other.ParticipantIdentity;
            if (other.HasState) State = other.State;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 marks the end of a group, so this message stops reading there and
                // leaves the rest to the enclosing parser.
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10: ParticipantIdentity = input.ReadString(); break;
                    // The cast keeps any integer, so a number that names no EncryptionState member
                    // is stored as it is and marked present.
                    case 16: State = (EncryptionState)input.ReadEnum(); break;
                    // Any other tag, including a known field number with an unexpected wire type,
                    // is stored as an unknown field instead of being dropped.
                    default: _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
                }
            }
        }

        private static readonly string ParticipantIdentityDefaultValue = "";
        private static readonly EncryptionState StateDefaultValue = EncryptionState.New;
    }

    /// <summary>
    /// Carries an ordered list of participant identities in field 1; a list has no presence flag,
    /// and an empty list is simply not written.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class ActiveSpeakersChanged : IMessage<ActiveSpeakersChanged>, IMessage, IEquatable<ActiveSpeakersChanged>, IDeepCloneable<ActiveSpeakersChanged>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        public const int ParticipantIdentitiesFieldNumber = 1;
        private static readonly MessageParser<ActiveSpeakersChanged> _parser = new MessageParser<ActiveSpeakersChanged>(() => new ActiveSpeakersChanged());
        public static MessageParser<ActiveSpeakersChanged> Parser => _parser;

        public static MessageDescriptor Descriptor =>
            RoomReflection.Descriptor.MessageTypes[74];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ActiveSpeakersChanged() { }

        public ActiveSpeakersChanged(ActiveSpeakersChanged other) : this()
        {
            // The list is cloned so that edits to the copy do not reach the source.
            participantIdentities_ = other.participantIdentities_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ActiveSpeakersChanged Clone() => new ActiveSpeakersChanged(this);

        /// <summary>
        /// Read-only so that callers change the list through its methods and never replace it; it
        /// is never null.
        /// </summary>
        private readonly RepeatedField<string> participantIdentities_ = new RepeatedField<string>();
        public RepeatedField<string> ParticipantIdentities => participantIdentities_;

        public override bool Equals(object other) => Equals(other as ActiveSpeakersChanged);

        public bool Equals(ActiveSpeakersChanged other)
        {
            if (other == null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Lists are equal only with the same count and the same strings in the same order.
            if (!participantIdentities_.Equals(other.participantIdentities_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int h = 1;
            h ^= participantIdentities_.GetHashCode();
            if (_unknownFields != null) h ^= _unknownFields.GetHashCode();
            return h;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // The codec writes one tag-10 record per element, so ["a","b"] becomes two
            // length-prefixed entries and an empty list writes nothing.
            participantIdentities_.WriteTo(ref output, _repeated_participantIdentities_codec);
            if (_unknownFields != null) _unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Adds up one tag byte plus length and content for each element, matching what WriteTo
            // emits.
            size += participantIdentities_.CalculateSize(_repeated_participantIdentities_codec);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ActiveSpeakersChanged other)
        {
            if (other == null) return;
            // Appends instead of replacing: ["a"] merged with ["b","c"] gives ["a","b","c"], and
            // duplicates are kept.
            participantIdentities_.Add(other.participantIdentities_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    // Each tag-10 record adds one string, so the list grows in the order the
                    // records appear on the wire.
                    case 10: participantIdentities_.AddEntriesFrom(ref input, _repeated_participantIdentities_codec); break;
                    default: _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
                }
            }
        }

        /// <summary>
        /// The codec binds tag 10 to string encoding, and both reading and writing the list use it.
        /// </summary>
        private static readonly FieldCodec<string> _repeated_participantIdentities_codec = FieldCodec.ForString(10);
    }

    /// <summary>
    /// Carries one optional metadata string in field 1, present only when it has been set to a
    /// non-null value.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class RoomMetadataChanged : IMessage<RoomMetadataChanged>, IMessage, IEquatable<RoomMetadataChanged>, IDeepCloneable<RoomMetadataChanged>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        public const int MetadataFieldNumber = 1;
        private static readonly MessageParser<RoomMetadataChanged> _parser = new MessageParser<RoomMetadataChanged>(() => new RoomMetadataChanged());
        public static MessageParser<RoomMetadataChanged> Parser => _parser;

        public static MessageDescriptor Descriptor =>
            RoomReflection.Descriptor.MessageTypes[75];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public RoomMetadataChanged() { }

        public RoomMetadataChanged(RoomMetadataChanged other) : this()
        {
            metadata_ = other.metadata_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public RoomMetadataChanged Clone() => new RoomMetadataChanged(this);

        public string Metadata
        {
            get => metadata_ ?? MetadataDefaultValue;
            // Null throws; ClearMetadata is how the field is made absent again.
            set => metadata_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value));
        }

        public bool HasMetadata => metadata_ != null;
        public void ClearMetadata() => metadata_ = null;
        private string metadata_;

        public override bool Equals(object other) => Equals(other as RoomMetadataChanged);

        public bool Equals(RoomMetadataChanged other)
        {
            if (other == null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Metadata != other.Metadata) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int h = 1;
            if (HasMetadata) h ^= Metadata.GetHashCode();
            if (_unknownFields != null) h ^= _unknownFields.GetHashCode();
            return h;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasMetadata) { output.WriteRawTag(10); output.WriteString(Metadata); }
            if (_unknownFields != null) _unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Only a present value costs bytes: an empty but set string still adds 1 tag byte + 1
            // length byte = 2, while an unset one adds 0.
            if (HasMetadata) size += 1 + CodedOutputStream.ComputeStringSize(Metadata);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(RoomMetadataChanged other)
        {
            if (other == null) return;
            // A source without metadata leaves this message's value unchanged.
            if (other.HasMetadata) Metadata = other.Metadata;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    // If the input repeats tag 10, each read overwrites the previous one, so the
                    // last value wins.
                    case 10: Metadata = input.ReadString(); break;
                    default: _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
                }
            }
        }

        private static readonly string MetadataDefaultValue = "";
    }

    /// <summary>
    /// Carries one optional sid string in field 1, with the same presence, write and merge rules as
    /// RoomMetadataChanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class RoomSidChanged : IMessage<RoomSidChanged>, IMessage, IEquatable<RoomSidChanged>, IDeepCloneable<RoomSidChanged>, IBufferMessage
    {
        private UnknownFieldSet _unknownFields;
        public const int SidFieldNumber = 1;
        private static readonly MessageParser<RoomSidChanged> _parser = new MessageParser<RoomSidChanged>(() => new RoomSidChanged());
        public static MessageParser<RoomSidChanged> Parser => _parser;

        public static MessageDescriptor Descriptor =>
            RoomReflection.Descriptor.MessageTypes[76];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public RoomSidChanged() { }

        public RoomSidChanged(RoomSidChanged other) : this()
        {
            sid_ = other.sid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public RoomSidChanged Clone() => new RoomSidChanged(this);

        public string Sid
        {
            // Unset reads as "", and HasSid is the only way to tell that apart from a sid that was
            // set to "".
            get => sid_ ?? SidDefaultValue;
            set => sid_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, nameof(value));
        }

        public bool HasSid => sid_ != null;
        public void ClearSid() => sid_ = null;
        private string sid_;

        public override bool Equals(object other) => Equals(other as RoomSidChanged);

        public bool Equals(RoomSidChanged other)
        {
            if (other == null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Sid != other.Sid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int h = 1;
            if (HasSid) h ^= Sid.GetHashCode();
            if (_unknownFields != null) h ^= _unknownFields.GetHashCode();
            return h;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Written only when present, using the same tag 10 that InternalMergeFrom recognises.
            if (HasSid) { output.WriteRawTag(10); output.WriteString(Sid); }
            if (_unknownFields != null) _unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            if (HasSid) size += 1 + CodedOutputStream.ComputeStringSize(Sid);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(RoomSidChanged other)
        {
            if (other == null) return;
            // Copies the sid only when other has one set, so an empty source changes nothing here.
            if (other.HasSid) Sid = other.Sid;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    // A repeated tag 10 overwrites any earlier value, so the last sid in the input
                    // is kept.
                    case 10: Sid = input.ReadString(); break;
                    default: _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
                }
            }
        }

        /// <summary>
        /// The value returned for an unset sid; it is never written to the output.
        /// </summary>
        private static readonly string SidDefaultValue = "";
    }
}
