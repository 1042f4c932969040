using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace SelvaTo.Proto
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class TrackUnpublished : IMessage<TrackUnpublished>, IEquatable<TrackUnpublished>, IDeepCloneable<TrackUnpublished>, IBufferMessage
    {
        private static readonly MessageParser<TrackUnpublished> _parser = new MessageParser<TrackUnpublished>(() => new TrackUnpublished());
        private static readonly string ParticipantIdentityDefaultValue = "";
        private static readonly string PublicationSidDefaultValue = "";

        private UnknownFieldSet _unknownFields;

        public const int ParticipantIdentityFieldNumber = 1;
        private string participantIdentity_;

        public const int PublicationSidFieldNumber = 2;
        private string publicationSid_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<TrackUnpublished> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => RoomReflection.Descriptor.MessageTypes[67];

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnpublished()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnpublished(TrackUnpublished other) : this()
        {
            participantIdentity_ = other.participantIdentity_;
            publicationSid_ = other.publicationSid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnpublished Clone()
        {
            return new TrackUnpublished(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ParticipantIdentity
        {
            get { return participantIdentity_ ?? ParticipantIdentityDefaultValue; }
            set { participantIdentity_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasParticipantIdentity => participantIdentity_ != null;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearParticipantIdentity()
        {
            participantIdentity_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string PublicationSid
        {
            get { return publicationSid_ ?? PublicationSidDefaultValue; }
            set { publicationSid_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasPublicationSid => publicationSid_ != null;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearPublicationSid()
        {
            publicationSid_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as TrackUnpublished);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(TrackUnpublished other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (ParticipantIdentity != other.ParticipantIdentity)
                return false;
            if (PublicationSid != other.PublicationSid)
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasParticipantIdentity)
                hash ^= ParticipantIdentity.GetHashCode();
            if (HasPublicationSid)
                hash ^= PublicationSid.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasParticipantIdentity)
            {
                output.WriteRawTag(10);
                output.WriteString(ParticipantIdentity);
            }
            if (HasPublicationSid)
            {
                output.WriteRawTag(18);
                output.WriteString(PublicationSid);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasParticipantIdentity)
                size += 1 + CodedOutputStream.ComputeStringSize(ParticipantIdentity);
            if (HasPublicationSid)
                size += 1 + CodedOutputStream.ComputeStringSize(PublicationSid);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(TrackUnpublished other)
        {
            if (other == null)
                return;
            if (other.HasParticipantIdentity)
                ParticipantIdentity = other.ParticipantIdentity;
            if (other.HasPublicationSid)
                PublicationSid = other.PublicationSid;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                    return;
                switch (tag)
                {
                    case 10:
                        ParticipantIdentity = input.ReadString();
                        break;
                    case 18:
                        PublicationSid = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class TrackSubscribed : IMessage<TrackSubscribed>, IEquatable<TrackSubscribed>, IDeepCloneable<TrackSubscribed>, IBufferMessage
    {
        private static readonly MessageParser<TrackSubscribed> _parser = new MessageParser<TrackSubscribed>(() => new TrackSubscribed());
        private static readonly string ParticipantIdentityDefaultValue = "";

        private UnknownFieldSet _unknownFields;

        public const int ParticipantIdentityFieldNumber = 1;
        private string participantIdentity_;

        public const int TrackFieldNumber = 2;
        private OwnedTrack track_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<TrackSubscribed> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => RoomReflection.Descriptor.MessageTypes[68];

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackSubscribed()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackSubscribed(TrackSubscribed other) : this()
        {
            participantIdentity_ = other.participantIdentity_;
            track_ = other.track_ != null ? other.track_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackSubscribed Clone()
        {
            return new TrackSubscribed(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ParticipantIdentity
        {
            get { return participantIdentity_ ?? ParticipantIdentityDefaultValue; }
            set { participantIdentity_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasParticipantIdentity => participantIdentity_ != null;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearParticipantIdentity()
        {
            participantIdentity_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public OwnedTrack Track
        {
            get { return track_; }
            set { track_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as TrackSubscribed);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(TrackSubscribed other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (ParticipantIdentity != other.ParticipantIdentity)
                return false;
            if (!Equals(Track, other.Track))
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasParticipantIdentity)
                hash ^= ParticipantIdentity.GetHashCode();
            if (track_ != null)
                hash ^= Track.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasParticipantIdentity)
            {
                output.WriteRawTag(10);
                output.WriteString(ParticipantIdentity);
            }
            if (track_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(Track);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasParticipantIdentity)
                size += 1 + CodedOutputStream.ComputeStringSize(ParticipantIdentity);
            if (track_ != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Track);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(TrackSubscribed other)
        {
            if (other == null)
                return;
            if (other.HasParticipantIdentity)
                ParticipantIdentity = other.ParticipantIdentity;
            if (other.track_ != null)
            {
                if (track_ == null)
                    Track = new OwnedTrack();
                Track.MergeFrom(other.Track);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                    return;
                switch (tag)
                {
                    case 10:
                        ParticipantIdentity = input.ReadString();
                        break;
                    case 18:
                        if (track_ == null)
                            Track = new OwnedTrack();
                        input.ReadMessage(Track);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class TrackUnsubscribed : IMessage<TrackUnsubscribed>, IEquatable<TrackUnsubscribed>, IDeepCloneable<TrackUnsubscribed>, IBufferMessage
    {
        private static readonly MessageParser<TrackUnsubscribed> _parser = new MessageParser<TrackUnsubscribed>(() => new TrackUnsubscribed());
        private static readonly string ParticipantIdentityDefaultValue = "";
        private static readonly string TrackSidDefaultValue = "";

        private UnknownFieldSet _unknownFields;

        public const int ParticipantIdentityFieldNumber = 1;
        private string participantIdentity_;

        public const int TrackSidFieldNumber = 2;
        private string trackSid_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<TrackUnsubscribed> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => RoomReflection.Descriptor.MessageTypes[69];

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnsubscribed()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnsubscribed(TrackUnsubscribed other) : this()
        {
            participantIdentity_ = other.participantIdentity_;
            trackSid_ = other.trackSid_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public TrackUnsubscribed Clone()
        {
            return new TrackUnsubscribed(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ParticipantIdentity
        {
            get { return participantIdentity_ ?? ParticipantIdentityDefaultValue; }
            set { participantIdentity_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasParticipantIdentity => participantIdentity_ != null;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearParticipantIdentity()
        {
            participantIdentity_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string TrackSid
        {
            get { return trackSid_ ?? TrackSidDefaultValue; }
            set { trackSid_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool HasTrackSid => trackSid_ != null;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void ClearTrackSid()
        {
            trackSid_ = null;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as TrackUnsubscribed);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(TrackUnsubscribed other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (ParticipantIdentity != other.ParticipantIdentity)
                return false;
            if (TrackSid != other.TrackSid)
                return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (HasParticipantIdentity)
                hash ^= ParticipantIdentity.GetHashCode();
            if (HasTrackSid)
                hash ^= TrackSid.GetHashCode();
            if (_unknownFields != null)
                hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (HasParticipantIdentity)
            {
                output.WriteRawTag(10);
                output.WriteString(ParticipantIdentity);
            }
            if (HasTrackSid)
            {
                output.WriteRawTag(18);
                output.WriteString(TrackSid);
            }
            if (_unknownFields != null)
                _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (HasParticipantIdentity)
                size += 1 + CodedOutputStream.ComputeStringSize(ParticipantIdentity);
            if (HasTrackSid)
                size += 1 + CodedOutputStream.ComputeStringSize(TrackSid);
            if (_unknownFields != null)
                size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(TrackUnsubscribed other)
        {
            if (other == null)
                return;
            if (other.HasParticipantIdentity)
                ParticipantIdentity = other.ParticipantIdentity;
            if (other.HasTrackSid)
                TrackSid = other.TrackSid;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                    return;
                switch (tag)
                {
                    case 10:
                        ParticipantIdentity = input.ReadString();
                        break;
                    case 18:
                        TrackSid = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
