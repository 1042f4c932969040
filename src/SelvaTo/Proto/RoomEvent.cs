/*
 * Holds one room event as a protobuf message: an optional 64-bit room handle with explicit
 * presence, and a oneof in which at most one event payload is set at a time. The payload lives in
 * a single object field paired with a case enum. Every typed payload property reads or writes that
 * pair, so setting one payload replaces the previous one. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which reach InternalMergeFrom; writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize must count exactly the bytes written. Tags the parser does
 * not recognise are kept in an unknown-field set, which is carried through copies, merges,
 * equality, hashing and output.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace SelvaTo.Proto
{
    /// <summary>
    /// The debugger shows this type through ToString, and nq drops the surrounding quotes. The
    /// class takes part in the protobuf message contract, value equality, deep cloning and
    /// IBufferMessage. IBufferMessage supplies InternalMergeFrom and InternalWriteTo, which work on
    /// ParseContext and WriteContext; the stream-based MergeFrom and WriteTo further down hand off
    /// to those two. Because the class is sealed, no subclass can change its equality or hashing.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RoomEvent : IMessage<RoomEvent>, IEquatable<RoomEvent>, IDeepCloneable<RoomEvent>, IBufferMessage
    {
        /// <summary>
        /// A shared static parser whose factory builds an empty RoomEvent. Parsing creates a fresh
        /// instance through this factory and merges the input into it, so a parsed message starts
        /// with no room handle, no payload and no unknown fields.
        /// </summary>
        private static readonly MessageParser<RoomEvent> _parser = new MessageParser<RoomEvent>(() => new RoomEvent());
        /// <summary>
        /// Holds fields read from the wire whose tags the parser does not recognise, so they can be
        /// written back out unchanged. It stays null until the first such field arrives. Hashing,
        /// writing and sizing check it for null first; the copy, merge and equality paths pass it
        /// to static helpers or object.Equals rather than calling it directly.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Presence bits for fields with explicit presence. Only bit 0 (mask 1) is used, and it
        /// records whether RoomHandle has been set. Because presence is tracked apart from the
        /// value, a handle explicitly set to 0 differs from one never set, and that difference
        /// decides whether the field is written.
        /// </summary>
        private int _hasBits0;

        /// <summary>
        /// Entry point for parsing bytes into a new RoomEvent, as in
        /// RoomEvent.Parser.ParseFrom(bytes). It returns the single static instance above.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<RoomEvent> Parser { get { return _parser; } }

        /// <summary>
        /// Schema description of this message, taken by position from the message types listed in
        /// RoomReflection's file descriptor. The index must match where this message sits in that
        /// list.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor { get { return RoomReflection.Descriptor.MessageTypes[55]; } }

        /// <summary>
        /// Explicit interface implementation, so code holding only an IMessage reaches the same
        /// static descriptor through an instance.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor { get { return Descriptor; } }

        /// <summary>
        /// Leaves every field in its starting state: no has-bits set, payload case None with a null
        /// payload, and no unknown-field set. The parser factory and the copy constructor both
        /// start from here.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomEvent()
        {
        }

        /// <summary>
        /// Makes a deep copy. The room handle and its presence bit are copied as raw values, the
        /// active payload is cloned rather than shared, and the unknown fields are cloned too.
        /// Later changes to either message, including merges into its payload, therefore do not
        /// show in the other.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomEvent(RoomEvent other) : this()
        {
            // Copying the whole bit field together with the backing value keeps presence exact. A
            // source whose handle was cleared still holds its old roomHandle_ value, so the copy
            // carries that hidden value along with the cleared bit, and RoomHandle on the copy
            // returns 0, just as on the source.
            _hasBits0 = other._hasBits0;
            roomHandle_ = other.roomHandle_;
            // Only the case active in the source is cloned. Each assignment goes through the typed
            // setter, which also sets messageCase_. When the source case is None, no branch
            // matches and the copy keeps the None state set by the default constructor.
            switch (other.MessageCase)
            {
                case MessageOneofCase.ParticipantConnected: ParticipantConnected = other.ParticipantConnected.Clone(); break;
                case MessageOneofCase.ParticipantDisconnected: ParticipantDisconnected = other.ParticipantDisconnected.Clone(); break;
                case MessageOneofCase.LocalTrackPublished: LocalTrackPublished = other.LocalTrackPublished.Clone(); break;
                case MessageOneofCase.LocalTrackUnpublished: LocalTrackUnpublished = other.LocalTrackUnpublished.Clone(); break;
                case MessageOneofCase.LocalTrackSubscribed: LocalTrackSubscribed = other.LocalTrackSubscribed.Clone(); break;
                case MessageOneofCase.TrackPublished: TrackPublished = other.TrackPublished.Clone(); break;
                case MessageOneofCase.TrackUnpublished: TrackUnpublished = other.TrackUnpublished.Clone(); break;
                case MessageOneofCase.TrackSubscribed: TrackSubscribed = other.TrackSubscribed.Clone(); break;
                case MessageOneofCase.TrackUnsubscribed: TrackUnsubscribed = other.TrackUnsubscribed.Clone(); break;
                case MessageOneofCase.TrackSubscriptionFailed: TrackSubscriptionFailed = other.TrackSubscriptionFailed.Clone(); break;
                case MessageOneofCase.TrackMuted: TrackMuted = other.TrackMuted.Clone(); break;
                case MessageOneofCase.TrackUnmuted: TrackUnmuted = other.TrackUnmuted.Clone(); break;
                case MessageOneofCase.ActiveSpeakersChanged: ActiveSpeakersChanged = other.ActiveSpeakersChanged.Clone(); break;
                case MessageOneofCase.RoomMetadataChanged: RoomMetadataChanged = other.RoomMetadataChanged.Clone(); break;
                case MessageOneofCase.RoomSidChanged: RoomSidChanged = other.RoomSidChanged.Clone(); break;
                case MessageOneofCase.ParticipantMetadataChanged: ParticipantMetadataChanged = other.ParticipantMetadataChanged.Clone(); break;
                case MessageOneofCase.ParticipantNameChanged: ParticipantNameChanged = other.ParticipantNameChanged.Clone(); break;
                case MessageOneofCase.ParticipantAttributesChanged: ParticipantAttributesChanged = other.ParticipantAttributesChanged.Clone(); break;
                case MessageOneofCase.ConnectionQualityChanged: ConnectionQualityChanged = other.ConnectionQualityChanged.Clone(); break;
                case MessageOneofCase.ConnectionStateChanged: ConnectionStateChanged = other.ConnectionStateChanged.Clone(); break;
                case MessageOneofCase.Disconnected: Disconnected = other.Disconnected.Clone(); break;
                case MessageOneofCase.Reconnecting: Reconnecting = other.Reconnecting.Clone(); break;
                case MessageOneofCase.Reconnected: Reconnected = other.Reconnected.Clone(); break;
                case MessageOneofCase.E2EeStateChanged: E2EeStateChanged = other.E2EeStateChanged.Clone(); break;
                case MessageOneofCase.Eos: Eos = other.Eos.Clone(); break;
                case MessageOneofCase.DataPacketReceived: DataPacketReceived = other.DataPacketReceived.Clone(); break;
                case MessageOneofCase.TranscriptionReceived: TranscriptionReceived = other.TranscriptionReceived.Clone(); break;
                case MessageOneofCase.ChatMessage: ChatMessage = other.ChatMessage.Clone(); break;
                case MessageOneofCase.StreamHeaderReceived: StreamHeaderReceived = other.StreamHeaderReceived.Clone(); break;
                case MessageOneofCase.StreamChunkReceived: StreamChunkReceived = other.StreamChunkReceived.Clone(); break;
                case MessageOneofCase.StreamTrailerReceived: StreamTrailerReceived = other.StreamTrailerReceived.Clone(); break;
                case MessageOneofCase.DataChannelLowThresholdChanged: DataChannelLowThresholdChanged = other.DataChannelLowThresholdChanged.Clone(); break;
                case MessageOneofCase.ByteStreamOpened: ByteStreamOpened = other.ByteStreamOpened.Clone(); break;
                case MessageOneofCase.TextStreamOpened: TextStreamOpened = other.TextStreamOpened.Clone(); break;
                case MessageOneofCase.RoomUpdated: RoomUpdated = other.RoomUpdated.Clone(); break;
                case MessageOneofCase.Moved: Moved = other.Moved.Clone(); break;
                case MessageOneofCase.ParticipantsUpdated: ParticipantsUpdated = other.ParticipantsUpdated.Clone(); break;
                case MessageOneofCase.ParticipantEncryptionStatusChanged: ParticipantEncryptionStatusChanged = other.ParticipantEncryptionStatusChanged.Clone(); break;
                case MessageOneofCase.ParticipantPermissionChanged: ParticipantPermissionChanged = other.ParticipantPermissionChanged.Clone(); break;
                case MessageOneofCase.TokenRefreshed: TokenRefreshed = other.TokenRefreshed.Clone(); break;
                case MessageOneofCase.ParticipantActive: ParticipantActive = other.ParticipantActive.Clone(); break;
                case MessageOneofCase.DataTrackPublished: DataTrackPublished = other.DataTrackPublished.Clone(); break;
                case MessageOneofCase.DataTrackUnpublished: DataTrackUnpublished = other.DataTrackUnpublished.Clone(); break;
                case MessageOneofCase.LocalTrackRepublished: LocalTrackRepublished = other.LocalTrackRepublished.Clone(); break;
            }
            // The set is cloned rather than assigned, so the two messages never share one
            // unknown-field set.
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Implements IDeepCloneable through the copy constructor, so the result shares no payload
        /// object or unknown-field set with this instance.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomEvent Clone()
        {
            return new RoomEvent(this);
        }

        /// <summary>
        /// Field numbers are the schema's identifiers for each field. The wire tag is the field
        /// number shifted left by three and or'd with the wire type. The room handle is a varint
        /// (wire type 0), so its tag is 1 &lt;&lt; 3 | 0 = 8, the value matched in
        /// InternalMergeFrom and written in InternalWriteTo.
        /// </summary>
        public const int RoomHandleFieldNumber = 1;
        /// <summary>
        /// The value RoomHandle reports while the presence bit is clear, whatever roomHandle_
        /// happens to hold.
        /// </summary>
        private static readonly ulong RoomHandleDefaultValue = 0UL;
        private ulong roomHandle_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ulong RoomHandle
        {
            // Reads go through the presence bit, not the backing field. After ClearRoomHandle the
            // getter returns 0, even though roomHandle_ still holds the last value set.
            get { return (_hasBits0 & 1) != 0 ? roomHandle_ : RoomHandleDefaultValue; }
            // Setting any value, 0 included, marks the field present. RoomHandle = 0 therefore
            // makes HasRoomHandle true, and the field is serialized as tag 8 followed by a
            // one-byte varint 0, two bytes in total.
            set { _hasBits0 |= 1; roomHandle_ = value; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool HasRoomHandle
        {
            // True only after the setter has run (directly, through MergeFrom, or during parsing)
            // and before ClearRoomHandle. InternalWriteTo, CalculateSize, GetHashCode and
            // MergeFrom use this test to decide whether the handle takes part.
            get { return (_hasBits0 & 1) != 0; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void ClearRoomHandle()
        {
            // Clears bit 0 only and leaves roomHandle_ untouched. The getter's default then hides
            // the old value, and the copy constructor carries that value over unseen.
            _hasBits0 &= ~1;
        }

        /// <summary>
        /// Field 2 carries a nested message with wire type 2 (length-delimited), so its tag is 2
        /// &lt;&lt; 3 | 2 = 18. Every payload field below follows the same pattern: its number
        /// constant gives the tag the parser switches on.
        /// </summary>
        public const int ParticipantConnectedFieldNumber = 2;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantConnected ParticipantConnected
        {
            // Returns the payload only when the active case is this field. With any other case, or
            // None, it returns null even if message_ holds an object. This is what lets Equals and
            // MergeFrom call every getter without checking the case first.
            get { return messageCase_ == MessageOneofCase.ParticipantConnected ? (ParticipantConnected)message_ : null; }
            // Assigning a non-null value stores it by reference, makes this the active case and
            // drops whatever payload was set before. Assigning null sets the case to None and
            // clears message_ whichever case was active, so ParticipantConnected = null also
            // removes an active TrackMuted payload. Every payload setter below behaves the same
            // way.
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantConnected; }
        }

        public const int ParticipantDisconnectedFieldNumber = 3;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantDisconnected ParticipantDisconnected
        {
            get { return messageCase_ == MessageOneofCase.ParticipantDisconnected ? (ParticipantDisconnected)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantDisconnected; }
        }

        public const int LocalTrackPublishedFieldNumber = 4;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public LocalTrackPublished LocalTrackPublished
        {
            get { return messageCase_ == MessageOneofCase.LocalTrackPublished ? (LocalTrackPublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackPublished; }
        }

        public const int LocalTrackUnpublishedFieldNumber = 5;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public LocalTrackUnpublished LocalTrackUnpublished
        {
            get { return messageCase_ == MessageOneofCase.LocalTrackUnpublished ? (LocalTrackUnpublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackUnpublished; }
        }

        public const int LocalTrackSubscribedFieldNumber = 6;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public LocalTrackSubscribed LocalTrackSubscribed
        {
            get { return messageCase_ == MessageOneofCase.LocalTrackSubscribed ? (LocalTrackSubscribed)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackSubscribed; }
        }

        public const int TrackPublishedFieldNumber = 7;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackPublished TrackPublished
        {
            get { return messageCase_ == MessageOneofCase.TrackPublished ? (TrackPublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackPublished; }
        }

        public const int TrackUnpublishedFieldNumber = 8;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackUnpublished TrackUnpublished
        {
            get { return messageCase_ == MessageOneofCase.TrackUnpublished ? (TrackUnpublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackUnpublished; }
        }

        public const int TrackSubscribedFieldNumber = 9;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackSubscribed TrackSubscribed
        {
            get { return messageCase_ == MessageOneofCase.TrackSubscribed ? (TrackSubscribed)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackSubscribed; }
        }

        public const int TrackUnsubscribedFieldNumber = 10;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackUnsubscribed TrackUnsubscribed
        {
            get { return messageCase_ == MessageOneofCase.TrackUnsubscribed ? (TrackUnsubscribed)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackUnsubscribed; }
        }

        public const int TrackSubscriptionFailedFieldNumber = 11;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackSubscriptionFailed TrackSubscriptionFailed
        {
            get { return messageCase_ == MessageOneofCase.TrackSubscriptionFailed ? (TrackSubscriptionFailed)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackSubscriptionFailed; }
        }

        public const int TrackMutedFieldNumber = 12;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackMuted TrackMuted
        {
            get { return messageCase_ == MessageOneofCase.TrackMuted ? (TrackMuted)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackMuted; }
        }

        public const int TrackUnmutedFieldNumber = 13;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TrackUnmuted TrackUnmuted
        {
            get { return messageCase_ == MessageOneofCase.TrackUnmuted ? (TrackUnmuted)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TrackUnmuted; }
        }

        public const int ActiveSpeakersChangedFieldNumber = 14;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ActiveSpeakersChanged ActiveSpeakersChanged
        {
            get { return messageCase_ == MessageOneofCase.ActiveSpeakersChanged ? (ActiveSpeakersChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ActiveSpeakersChanged; }
        }

        public const int RoomMetadataChangedFieldNumber = 15;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomMetadataChanged RoomMetadataChanged
        {
            get { return messageCase_ == MessageOneofCase.RoomMetadataChanged ? (RoomMetadataChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RoomMetadataChanged; }
        }

        /// <summary>
        /// Field 16 is the first payload whose tag does not fit in one varint byte: 16 &lt;&lt; 3 |
        /// 2 = 130, encoded as the two bytes 130, 1. This field and every later one therefore
        /// writes a two-byte raw tag and counts 2 tag bytes in CalculateSize. InternalMergeFrom
        /// still matches the decoded value 130.
        /// </summary>
        public const int RoomSidChangedFieldNumber = 16;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomSidChanged RoomSidChanged
        {
            get { return messageCase_ == MessageOneofCase.RoomSidChanged ? (RoomSidChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RoomSidChanged; }
        }

        public const int ParticipantMetadataChangedFieldNumber = 17;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantMetadataChanged ParticipantMetadataChanged
        {
            get { return messageCase_ == MessageOneofCase.ParticipantMetadataChanged ? (ParticipantMetadataChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantMetadataChanged; }
        }

        public const int ParticipantNameChangedFieldNumber = 18;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantNameChanged ParticipantNameChanged
        {
            get { return messageCase_ == MessageOneofCase.ParticipantNameChanged ? (ParticipantNameChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantNameChanged; }
        }

        public const int ParticipantAttributesChangedFieldNumber = 19;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantAttributesChanged ParticipantAttributesChanged
        {
            get { return messageCase_ == MessageOneofCase.ParticipantAttributesChanged ? (ParticipantAttributesChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantAttributesChanged; }
        }

        public const int ConnectionQualityChangedFieldNumber = 20;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ConnectionQualityChanged ConnectionQualityChanged
        {
            get { return messageCase_ == MessageOneofCase.ConnectionQualityChanged ? (ConnectionQualityChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ConnectionQualityChanged; }
        }

        public const int ConnectionStateChangedFieldNumber = 21;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ConnectionStateChanged ConnectionStateChanged
        {
            get { return messageCase_ == MessageOneofCase.ConnectionStateChanged ? (ConnectionStateChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ConnectionStateChanged; }
        }

        public const int DisconnectedFieldNumber = 22;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public Disconnected Disconnected
        {
            get { return messageCase_ == MessageOneofCase.Disconnected ? (Disconnected)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Disconnected; }
        }

        public const int ReconnectingFieldNumber = 23;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public Reconnecting Reconnecting
        {
            get { return messageCase_ == MessageOneofCase.Reconnecting ? (Reconnecting)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Reconnecting; }
        }

        public const int ReconnectedFieldNumber = 24;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public Reconnected Reconnected
        {
            get { return messageCase_ == MessageOneofCase.Reconnected ? (Reconnected)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Reconnected; }
        }

        /// <summary>
        /// Field 25, tag 25 &lt;&lt; 3 | 2 = 202. The property is named E2EeStateChanged but its
        /// type is E2eeStateChanged, so MergeFrom and the parser create instances with new
        /// E2eeStateChanged().
        /// </summary>
        public const int E2EeStateChangedFieldNumber = 25;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public E2eeStateChanged E2EeStateChanged
        {
            get { return messageCase_ == MessageOneofCase.E2EeStateChanged ? (E2eeStateChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.E2EeStateChanged; }
        }

        public const int EosFieldNumber = 26;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomEOS Eos
        {
            // The cast to RoomEOS runs only when the case is Eos. message_ is typed object and
            // holds whatever payload type the last setter stored, so the case check is what keeps
            // the cast matched to the stored type.
            get { return messageCase_ == MessageOneofCase.Eos ? (RoomEOS)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Eos; }
        }

        public const int DataPacketReceivedFieldNumber = 27;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataPacketReceived DataPacketReceived
        {
            get { return messageCase_ == MessageOneofCase.DataPacketReceived ? (DataPacketReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DataPacketReceived; }
        }

        public const int TranscriptionReceivedFieldNumber = 28;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TranscriptionReceived TranscriptionReceived
        {
            get { return messageCase_ == MessageOneofCase.TranscriptionReceived ? (TranscriptionReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TranscriptionReceived; }
        }

        /// <summary>
        /// The property is named ChatMessage but holds a ChatMessageReceived. The case name follows
        /// the property name, not the type name.
        /// </summary>
        public const int ChatMessageFieldNumber = 29;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ChatMessageReceived ChatMessage
        {
            get { return messageCase_ == MessageOneofCase.ChatMessage ? (ChatMessageReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ChatMessage; }
        }

        public const int StreamHeaderReceivedFieldNumber = 30;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataStreamHeaderReceived StreamHeaderReceived
        {
            get { return messageCase_ == MessageOneofCase.StreamHeaderReceived ? (DataStreamHeaderReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.StreamHeaderReceived; }
        }

        public const int StreamChunkReceivedFieldNumber = 31;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataStreamChunkReceived StreamChunkReceived
        {
            get { return messageCase_ == MessageOneofCase.StreamChunkReceived ? (DataStreamChunkReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.StreamChunkReceived; }
        }

        /// <summary>
        /// Field 32 gives tag 32 &lt;&lt; 3 | 2 = 258. As a varint, 258 &amp; 127 = 2 plus the
        /// continuation bit gives 130, followed by 258 &gt;&gt; 7 = 2, so InternalWriteTo writes
        /// the raw tag bytes 130, 2.
        /// </summary>
        public const int StreamTrailerReceivedFieldNumber = 32;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataStreamTrailerReceived StreamTrailerReceived
        {
            get { return messageCase_ == MessageOneofCase.StreamTrailerReceived ? (DataStreamTrailerReceived)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.StreamTrailerReceived; }
        }

        /// <summary>
        /// Field 33 gives tag 266, written as 138, 2 (266 &amp; 127 = 10, plus 128). The short
        /// property name maps to the longer DataChannelBufferedAmountLowThresholdChanged type.
        /// </summary>
        public const int DataChannelLowThresholdChangedFieldNumber = 33;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataChannelBufferedAmountLowThresholdChanged DataChannelLowThresholdChanged
        {
            get { return messageCase_ == MessageOneofCase.DataChannelLowThresholdChanged ? (DataChannelBufferedAmountLowThresholdChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DataChannelLowThresholdChanged; }
        }

        public const int ByteStreamOpenedFieldNumber = 34;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ByteStreamOpened ByteStreamOpened
        {
            get { return messageCase_ == MessageOneofCase.ByteStreamOpened ? (ByteStreamOpened)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ByteStreamOpened; }
        }

        public const int TextStreamOpenedFieldNumber = 35;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TextStreamOpened TextStreamOpened
        {
            get { return messageCase_ == MessageOneofCase.TextStreamOpened ? (TextStreamOpened)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TextStreamOpened; }
        }

        /// <summary>
        /// RoomUpdated and Moved both hold a RoomInfo, and only messageCase_ tells them apart.
        /// Reading Moved while the case is RoomUpdated returns null, even though message_ is a
        /// RoomInfo. On the wire they use different tags, 290 and 298.
        /// </summary>
        public const int RoomUpdatedFieldNumber = 36;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomInfo RoomUpdated
        {
            get { return messageCase_ == MessageOneofCase.RoomUpdated ? (RoomInfo)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.RoomUpdated; }
        }

        /// <summary>
        /// Field 37 gives tag 37 &lt;&lt; 3 | 2 = 298. Assigning here a RoomInfo already set as
        /// RoomUpdated only switches the case: the same object then answers to Moved and no longer
        /// to RoomUpdated.
        /// </summary>
        public const int MovedFieldNumber = 37;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RoomInfo Moved
        {
            get { return messageCase_ == MessageOneofCase.Moved ? (RoomInfo)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.Moved; }
        }

        public const int ParticipantsUpdatedFieldNumber = 38;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantsUpdated ParticipantsUpdated
        {
            get { return messageCase_ == MessageOneofCase.ParticipantsUpdated ? (ParticipantsUpdated)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantsUpdated; }
        }

        public const int ParticipantEncryptionStatusChangedFieldNumber = 39;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantEncryptionStatusChanged ParticipantEncryptionStatusChanged
        {
            get { return messageCase_ == MessageOneofCase.ParticipantEncryptionStatusChanged ? (ParticipantEncryptionStatusChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantEncryptionStatusChanged; }
        }

        /// <summary>
        /// Field number 41 is declared ahead of TokenRefreshed's 40, but only the numbers matter on
        /// the wire. InternalWriteTo emits the two in numeric order, 40 before 41. The parser
        /// accepts either order because it dispatches on each tag as it arrives.
        /// </summary>
        public const int ParticipantPermissionChangedFieldNumber = 41;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantPermissionChanged ParticipantPermissionChanged
        {
            get { return messageCase_ == MessageOneofCase.ParticipantPermissionChanged ? (ParticipantPermissionChanged)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantPermissionChanged; }
        }

        public const int TokenRefreshedFieldNumber = 40;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public TokenRefreshed TokenRefreshed
        {
            get { return messageCase_ == MessageOneofCase.TokenRefreshed ? (TokenRefreshed)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.TokenRefreshed; }
        }

        public const int ParticipantActiveFieldNumber = 42;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public ParticipantActive ParticipantActive
        {
            get { return messageCase_ == MessageOneofCase.ParticipantActive ? (ParticipantActive)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.ParticipantActive; }
        }

        public const int DataTrackPublishedFieldNumber = 43;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataTrackPublished DataTrackPublished
        {
            get { return messageCase_ == MessageOneofCase.DataTrackPublished ? (DataTrackPublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DataTrackPublished; }
        }

        public const int DataTrackUnpublishedFieldNumber = 44;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public DataTrackUnpublished DataTrackUnpublished
        {
            get { return messageCase_ == MessageOneofCase.DataTrackUnpublished ? (DataTrackUnpublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.DataTrackUnpublished; }
        }

        /// <summary>
        /// The highest field number in this message: 45 &lt;&lt; 3 | 2 = 362, encoded as 234, 2
        /// (362 &amp; 127 = 106, plus 128 gives 234; 362 &gt;&gt; 7 = 2). Every tag here is below
        /// 16384, so two bytes cover all of them.
        /// </summary>
        public const int LocalTrackRepublishedFieldNumber = 45;
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public LocalTrackRepublished LocalTrackRepublished
        {
            get { return messageCase_ == MessageOneofCase.LocalTrackRepublished ? (LocalTrackRepublished)message_ : null; }
            set { message_ = value; messageCase_ = value == null ? MessageOneofCase.None : MessageOneofCase.LocalTrackRepublished; }
        }

        /// <summary>
        /// The single storage slot for the oneof payload. messageCase_ gives its actual type, and
        /// the typed getters cast it only after checking that case. It is null whenever the case is
        /// None.
        /// </summary>
        private object message_;

        /// <summary>
        /// Names the payload currently held. Each member's numeric value equals the field number of
        /// the matching property, so casting a case to int gives the field number; for example,
        /// (int)MessageOneofCase.TrackMuted is 12. GetHashCode mixes this integer in.
        /// </summary>
        public enum MessageOneofCase
        {
            /// <summary>
            /// No payload set. This is the state after construction, after ClearMessage, and after
            /// assigning null to any payload property.
            /// </summary>
            None = 0,
            ParticipantConnected = 2,
            ParticipantDisconnected = 3,
            LocalTrackPublished = 4,
            LocalTrackUnpublished = 5,
            LocalTrackSubscribed = 6,
            TrackPublished = 7,
            TrackUnpublished = 8,
            TrackSubscribed = 9,
            TrackUnsubscribed = 10,
            TrackSubscriptionFailed = 11,
            TrackMuted = 12,
            TrackUnmuted = 13,
            ActiveSpeakersChanged = 14,
            RoomMetadataChanged = 15,
            RoomSidChanged = 16,
            ParticipantMetadataChanged = 17,
            ParticipantNameChanged = 18,
            ParticipantAttributesChanged = 19,
            ConnectionQualityChanged = 20,
            ConnectionStateChanged = 21,
            Disconnected = 22,
            Reconnecting = 23,
            Reconnected = 24,
            E2EeStateChanged = 25,
            Eos = 26,
            DataPacketReceived = 27,
            TranscriptionReceived = 28,
            ChatMessage = 29,
            StreamHeaderReceived = 30,
            StreamChunkReceived = 31,
            StreamTrailerReceived = 32,
            DataChannelLowThresholdChanged = 33,
            ByteStreamOpened = 34,
            TextStreamOpened = 35,
            RoomUpdated = 36,
            Moved = 37,
            ParticipantsUpdated = 38,
            ParticipantEncryptionStatusChanged = 39,
            /// <summary>
            /// Values, not declaration order, tie cases to fields: ParticipantPermissionChanged is
            /// 41 and TokenRefreshed is 40, even though they are listed the other way round.
            /// </summary>
            ParticipantPermissionChanged = 41,
            TokenRefreshed = 40,
            ParticipantActive = 42,
            DataTrackPublished = 43,
            DataTrackUnpublished = 44,
            LocalTrackRepublished = 45,
        }

        /// <summary>
        /// The discriminator for message_. Every setter and ClearMessage change it together with
        /// message_, so the pair agrees on which payload, if any, is present.
        /// </summary>
        private MessageOneofCase messageCase_ = MessageOneofCase.None;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public MessageOneofCase MessageCase
        {
            // Tells callers which payload to read. The usual pattern is to switch on this value
            // and then read the matching property, since every other payload property returns
            // null.
            get { return messageCase_; }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void ClearMessage()
        {
            // Resets the oneof only. The room handle, its presence bit and any unknown fields stay
            // as they were.
            messageCase_ = MessageOneofCase.None;
            message_ = null;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // Null and any argument that is not a RoomEvent become null through the as cast, so
            // the typed overload reports them as unequal.
            return Equals(other as RoomEvent);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(RoomEvent other)
        {
            // A null argument is never equal. The same reference is equal without any field
            // checks.
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            // Compares through the getter, so an unset handle and a handle explicitly set to 0
            // compare equal; presence itself is not compared.
            if (RoomHandle != other.RoomHandle) return false;
            // Each payload comparison goes through a getter that returns null for inactive cases,
            // so only the active payloads are compared, using the payload type's own Equals. Two
            // events holding different cases fail at the first property where exactly one side is
            // non-null.
            if (!object.Equals(ParticipantConnected, other.ParticipantConnected)) return false;
            if (!object.Equals(ParticipantDisconnected, other.ParticipantDisconnected)) return false;
            if (!object.Equals(LocalTrackPublished, other.LocalTrackPublished)) return false;
            if (!object.Equals(LocalTrackUnpublished, other.LocalTrackUnpublished)) return false;
            if (!object.Equals(LocalTrackSubscribed, other.LocalTrackSubscribed)) return false;
            if (!object.Equals(TrackPublished, other.TrackPublished)) return false;
            if (!object.Equals(TrackUnpublished, other.TrackUnpublished)) return false;
            if (!object.Equals(TrackSubscribed, other.TrackSubscribed)) return false;
            if (!object.Equals(TrackUnsubscribed, other.TrackUnsubscribed)) return false;
            if (!object.Equals(TrackSubscriptionFailed, other.TrackSubscriptionFailed)) return false;
            if (!object.Equals(TrackMuted, other.TrackMuted)) return false;
            if (!object.Equals(TrackUnmuted, other.TrackUnmuted)) return false;
            if (!object.Equals(ActiveSpeakersChanged, other.ActiveSpeakersChanged)) return false;
            if (!object.Equals(RoomMetadataChanged, other.RoomMetadataChanged)) return false;
            if (!object.Equals(RoomSidChanged, other.RoomSidChanged)) return false;
            if (!object.Equals(ParticipantMetadataChanged, other.ParticipantMetadataChanged)) return false;
            if (!object.Equals(ParticipantNameChanged, other.ParticipantNameChanged)) return false;
            if (!object.Equals(ParticipantAttributesChanged, other.ParticipantAttributesChanged)) return false;
            if (!object.Equals(ConnectionQualityChanged, other.ConnectionQualityChanged)) return false;
            if (!object.Equals(ConnectionStateChanged, other.ConnectionStateChanged)) return false;
            if (!object.Equals(Disconnected, other.Disconnected)) return false;
            if (!object.Equals(Reconnecting, other.Reconnecting)) return false;
            if (!object.Equals(Reconnected, other.Reconnected)) return false;
            if (!object.Equals(E2EeStateChanged, other.E2EeStateChanged)) return false;
            if (!object.Equals(Eos, other.Eos)) return false;
            if (!object.Equals(DataPacketReceived, other.DataPacketReceived)) return false;
            if (!object.Equals(TranscriptionReceived, other.TranscriptionReceived)) return false;
            if (!object.Equals(ChatMessage, other.ChatMessage)) return false;
            if (!object.Equals(StreamHeaderReceived, other.StreamHeaderReceived)) return false;
            if (!object.Equals(StreamChunkReceived, other.StreamChunkReceived)) return false;
            if (!object.Equals(StreamTrailerReceived, other.StreamTrailerReceived)) return false;
            if (!object.Equals(DataChannelLowThresholdChanged, other.DataChannelLowThresholdChanged)) return false;
            if (!object.Equals(ByteStreamOpened, other.ByteStreamOpened)) return false;
            if (!object.Equals(TextStreamOpened, other.TextStreamOpened)) return false;
            if (!object.Equals(RoomUpdated, other.RoomUpdated)) return false;
            if (!object.Equals(Moved, other.Moved)) return false;
            if (!object.Equals(ParticipantsUpdated, other.ParticipantsUpdated)) return false;
            if (!object.Equals(ParticipantEncryptionStatusChanged, other.ParticipantEncryptionStatusChanged)) return false;
            if (!object.Equals(ParticipantPermissionChanged, other.ParticipantPermissionChanged)) return false;
            if (!object.Equals(TokenRefreshed, other.TokenRefreshed)) return false;
            if (!object.Equals(ParticipantActive, other.ParticipantActive)) return false;
            if (!object.Equals(DataTrackPublished, other.DataTrackPublished)) return false;
            if (!object.Equals(DataTrackUnpublished, other.DataTrackUnpublished)) return false;
            if (!object.Equals(LocalTrackRepublished, other.LocalTrackRepublished)) return false;
            // Also requires the same active case, so both the case and the payload must agree.
            if (MessageCase != other.MessageCase) return false;
            // Unknown fields count toward equality. Two events that differ only in fields the
            // parser did not recognise compare unequal, and an event with no unknown-field set
            // differs from one that has a set.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each part that is present. The result has to
            // agree with Equals: two events that compare equal must produce the same hash.
            int hash = 1;
            // The handle is mixed in only when present, and this still agrees with Equals treating
            // unset and 0 alike. The hash of a ulong 0 is 0, and 1 ^ 0 = 1 leaves the hash
            // unchanged.
            if (HasRoomHandle) hash ^= RoomHandle.GetHashCode();
            // At most one of these lines fires, because messageCase_ names a single payload. The
            // matching getter is then non-null, so its GetHashCode can be called without a null
            // check.
            if (messageCase_ == MessageOneofCase.ParticipantConnected) hash ^= ParticipantConnected.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantDisconnected) hash ^= ParticipantDisconnected.GetHashCode();
            if (messageCase_ == MessageOneofCase.LocalTrackPublished) hash ^= LocalTrackPublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.LocalTrackUnpublished) hash ^= LocalTrackUnpublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.LocalTrackSubscribed) hash ^= LocalTrackSubscribed.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackPublished) hash ^= TrackPublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackUnpublished) hash ^= TrackUnpublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackSubscribed) hash ^= TrackSubscribed.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackUnsubscribed) hash ^= TrackUnsubscribed.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackSubscriptionFailed) hash ^= TrackSubscriptionFailed.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackMuted) hash ^= TrackMuted.GetHashCode();
            if (messageCase_ == MessageOneofCase.TrackUnmuted) hash ^= TrackUnmuted.GetHashCode();
            if (messageCase_ == MessageOneofCase.ActiveSpeakersChanged) hash ^= ActiveSpeakersChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.RoomMetadataChanged) hash ^= RoomMetadataChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.RoomSidChanged) hash ^= RoomSidChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantMetadataChanged) hash ^= ParticipantMetadataChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantNameChanged) hash ^= ParticipantNameChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantAttributesChanged) hash ^= ParticipantAttributesChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ConnectionQualityChanged) hash ^= ConnectionQualityChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ConnectionStateChanged) hash ^= ConnectionStateChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.Disconnected) hash ^= Disconnected.GetHashCode();
            if (messageCase_ == MessageOneofCase.Reconnecting) hash ^= Reconnecting.GetHashCode();
            if (messageCase_ == MessageOneofCase.Reconnected) hash ^= Reconnected.GetHashCode();
            if (messageCase_ == MessageOneofCase.E2EeStateChanged) hash ^= E2EeStateChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.Eos) hash ^= Eos.GetHashCode();
            if (messageCase_ == MessageOneofCase.DataPacketReceived) hash ^= DataPacketReceived.GetHashCode();
            if (messageCase_ == MessageOneofCase.TranscriptionReceived) hash ^= TranscriptionReceived.GetHashCode();
            if (messageCase_ == MessageOneofCase.ChatMessage) hash ^= ChatMessage.GetHashCode();
            if (messageCase_ == MessageOneofCase.StreamHeaderReceived) hash ^= StreamHeaderReceived.GetHashCode();
            if (messageCase_ == MessageOneofCase.StreamChunkReceived) hash ^= StreamChunkReceived.GetHashCode();
            if (messageCase_ == MessageOneofCase.StreamTrailerReceived) hash ^= StreamTrailerReceived.GetHashCode();
            if (messageCase_ == MessageOneofCase.DataChannelLowThresholdChanged) hash ^= DataChannelLowThresholdChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ByteStreamOpened) hash ^= ByteStreamOpened.GetHashCode();
            if (messageCase_ == MessageOneofCase.TextStreamOpened) hash ^= TextStreamOpened.GetHashCode();
            if (messageCase_ == MessageOneofCase.RoomUpdated) hash ^= RoomUpdated.GetHashCode();
            if (messageCase_ == MessageOneofCase.Moved) hash ^= Moved.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantsUpdated) hash ^= ParticipantsUpdated.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantEncryptionStatusChanged) hash ^= ParticipantEncryptionStatusChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantPermissionChanged) hash ^= ParticipantPermissionChanged.GetHashCode();
            if (messageCase_ == MessageOneofCase.TokenRefreshed) hash ^= TokenRefreshed.GetHashCode();
            if (messageCase_ == MessageOneofCase.ParticipantActive) hash ^= ParticipantActive.GetHashCode();
            if (messageCase_ == MessageOneofCase.DataTrackPublished) hash ^= DataTrackPublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.DataTrackUnpublished) hash ^= DataTrackUnpublished.GetHashCode();
            if (messageCase_ == MessageOneofCase.LocalTrackRepublished) hash ^= LocalTrackRepublished.GetHashCode();
            // Mixes in the case number as well, for example 12 for TrackMuted. None contributes 0,
            // which leaves the hash unchanged.
            hash ^= (int)messageCase_;
            // Skipped when no unknown fields were ever read.
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Renders the message as diagnostic JSON through the library's JsonFormatter. The
            // DebuggerDisplay attribute on the class shows this text in the debugger.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            // Hands off to the output stream, which writes this message through
            // IBufferMessage.InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Fields are written in ascending field-number order, starting with the handle as tag
            // 8 and a varint. A handle that was never set, or was cleared, writes nothing, even if
            // roomHandle_ still holds an old value.
            if (HasRoomHandle) { output.WriteRawTag(8); output.WriteUInt64(RoomHandle); }
            // Only the active payload is written: its tag, then a length prefix, then the nested
            // message bytes. WriteMessage takes that length from the nested message's
            // CalculateSize.
            if (messageCase_ == MessageOneofCase.ParticipantConnected) { output.WriteRawTag(18); output.WriteMessage(ParticipantConnected); }
            if (messageCase_ == MessageOneofCase.ParticipantDisconnected) { output.WriteRawTag(26); output.WriteMessage(ParticipantDisconnected); }
            if (messageCase_ == MessageOneofCase.LocalTrackPublished) { output.WriteRawTag(34); output.WriteMessage(LocalTrackPublished); }
            if (messageCase_ == MessageOneofCase.LocalTrackUnpublished) { output.WriteRawTag(42); output.WriteMessage(LocalTrackUnpublished); }
            if (messageCase_ == MessageOneofCase.LocalTrackSubscribed) { output.WriteRawTag(50); output.WriteMessage(LocalTrackSubscribed); }
            if (messageCase_ == MessageOneofCase.TrackPublished) { output.WriteRawTag(58); output.WriteMessage(TrackPublished); }
            if (messageCase_ == MessageOneofCase.TrackUnpublished) { output.WriteRawTag(66); output.WriteMessage(TrackUnpublished); }
            if (messageCase_ == MessageOneofCase.TrackSubscribed) { output.WriteRawTag(74); output.WriteMessage(TrackSubscribed); }
            if (messageCase_ == MessageOneofCase.TrackUnsubscribed) { output.WriteRawTag(82); output.WriteMessage(TrackUnsubscribed); }
            if (messageCase_ == MessageOneofCase.TrackSubscriptionFailed) { output.WriteRawTag(90); output.WriteMessage(TrackSubscriptionFailed); }
            if (messageCase_ == MessageOneofCase.TrackMuted) { output.WriteRawTag(98); output.WriteMessage(TrackMuted); }
            if (messageCase_ == MessageOneofCase.TrackUnmuted) { output.WriteRawTag(106); output.WriteMessage(TrackUnmuted); }
            if (messageCase_ == MessageOneofCase.ActiveSpeakersChanged) { output.WriteRawTag(114); output.WriteMessage(ActiveSpeakersChanged); }
            if (messageCase_ == MessageOneofCase.RoomMetadataChanged) { output.WriteRawTag(122); output.WriteMessage(RoomMetadataChanged); }
            // From field 16 on, the tag is two raw bytes. Here 130, 1 is the varint form of 16 <<
            // 3 | 2 = 130 (130 & 127 = 2, plus 128; then 130 >> 7 = 1).
            if (messageCase_ == MessageOneofCase.RoomSidChanged) { output.WriteRawTag(130, 1); output.WriteMessage(RoomSidChanged); }
            if (messageCase_ == MessageOneofCase.ParticipantMetadataChanged) { output.WriteRawTag(138, 1); output.WriteMessage(ParticipantMetadataChanged); }
            if (messageCase_ == MessageOneofCase.ParticipantNameChanged) { output.WriteRawTag(146, 1); output.WriteMessage(ParticipantNameChanged); }
            if (messageCase_ == MessageOneofCase.ParticipantAttributesChanged) { output.WriteRawTag(154, 1); output.WriteMessage(ParticipantAttributesChanged); }
            if (messageCase_ == MessageOneofCase.ConnectionQualityChanged) { output.WriteRawTag(162, 1); output.WriteMessage(ConnectionQualityChanged); }
            if (messageCase_ == MessageOneofCase.ConnectionStateChanged) { output.WriteRawTag(170, 1); output.WriteMessage(ConnectionStateChanged); }
            if (messageCase_ == MessageOneofCase.Disconnected) { output.WriteRawTag(178, 1); output.WriteMessage(Disconnected); }
            if (messageCase_ == MessageOneofCase.Reconnecting) { output.WriteRawTag(186, 1); output.WriteMessage(Reconnecting); }
            if (messageCase_ == MessageOneofCase.Reconnected) { output.WriteRawTag(194, 1); output.WriteMessage(Reconnected); }
            if (messageCase_ == MessageOneofCase.E2EeStateChanged) { output.WriteRawTag(202, 1); output.WriteMessage(E2EeStateChanged); }
            if (messageCase_ == MessageOneofCase.Eos) { output.WriteRawTag(210, 1); output.WriteMessage(Eos); }
            if (messageCase_ == MessageOneofCase.DataPacketReceived) { output.WriteRawTag(218, 1); output.WriteMessage(DataPacketReceived); }
            if (messageCase_ == MessageOneofCase.TranscriptionReceived) { output.WriteRawTag(226, 1); output.WriteMessage(TranscriptionReceived); }
            if (messageCase_ == MessageOneofCase.ChatMessage) { output.WriteRawTag(234, 1); output.WriteMessage(ChatMessage); }
            if (messageCase_ == MessageOneofCase.StreamHeaderReceived) { output.WriteRawTag(242, 1); output.WriteMessage(StreamHeaderReceived); }
            if (messageCase_ == MessageOneofCase.StreamChunkReceived) { output.WriteRawTag(250, 1); output.WriteMessage(StreamChunkReceived); }
            // At field 32 the second tag byte steps to 2, so 258 is written as 130, 2. Fields 33
            // to 45 keep that second byte while the first byte rises by 8 for each field number.
            if (messageCase_ == MessageOneofCase.StreamTrailerReceived) { output.WriteRawTag(130, 2); output.WriteMessage(StreamTrailerReceived); }
            if (messageCase_ == MessageOneofCase.DataChannelLowThresholdChanged) { output.WriteRawTag(138, 2); output.WriteMessage(DataChannelLowThresholdChanged); }
            if (messageCase_ == MessageOneofCase.ByteStreamOpened) { output.WriteRawTag(146, 2); output.WriteMessage(ByteStreamOpened); }
            if (messageCase_ == MessageOneofCase.TextStreamOpened) { output.WriteRawTag(154, 2); output.WriteMessage(TextStreamOpened); }
            if (messageCase_ == MessageOneofCase.RoomUpdated) { output.WriteRawTag(162, 2); output.WriteMessage(RoomUpdated); }
            if (messageCase_ == MessageOneofCase.Moved) { output.WriteRawTag(170, 2); output.WriteMessage(Moved); }
            if (messageCase_ == MessageOneofCase.ParticipantsUpdated) { output.WriteRawTag(178, 2); output.WriteMessage(ParticipantsUpdated); }
            if (messageCase_ == MessageOneofCase.ParticipantEncryptionStatusChanged) { output.WriteRawTag(186, 2); output.WriteMessage(ParticipantEncryptionStatusChanged); }
            // TokenRefreshed (field 40, tag 322, written as 194, 2) comes before
            // ParticipantPermissionChanged (field 41, tag 330, written as 202, 2). The write order
            // follows field numbers, not the order in which the properties are declared.
            if (messageCase_ == MessageOneofCase.TokenRefreshed) { output.WriteRawTag(194, 2); output.WriteMessage(TokenRefreshed); }
            if (messageCase_ == MessageOneofCase.ParticipantPermissionChanged) { output.WriteRawTag(202, 2); output.WriteMessage(ParticipantPermissionChanged); }
            if (messageCase_ == MessageOneofCase.ParticipantActive) { output.WriteRawTag(210, 2); output.WriteMessage(ParticipantActive); }
            if (messageCase_ == MessageOneofCase.DataTrackPublished) { output.WriteRawTag(218, 2); output.WriteMessage(DataTrackPublished); }
            if (messageCase_ == MessageOneofCase.DataTrackUnpublished) { output.WriteRawTag(226, 2); output.WriteMessage(DataTrackUnpublished); }
            if (messageCase_ == MessageOneofCase.LocalTrackRepublished) { output.WriteRawTag(234, 2); output.WriteMessage(LocalTrackRepublished); }
            // Unknown fields go last, in the form they were read. A message that is parsed and
            // written again therefore keeps data that has no property here.
            if (_unknownFields != null) _unknownFields.WriteTo(ref output);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must count exactly the bytes InternalWriteTo produces. The library uses this total
            // for the length prefix when this event is nested in another message and when sizing
            // output.
            int size = 0;
            // One tag byte for tag 8, plus the varint length of the value. Values 0 through 127
            // take one byte, so a handle of 5 adds 2; a handle of 300 needs two varint bytes and
            // adds 3.
            if (HasRoomHandle) size += 1 + CodedOutputStream.ComputeUInt64Size(RoomHandle);
            // ComputeMessageSize covers the nested message plus its length prefix. With the 1-byte
            // tag, a payload whose own size is 10 adds 1 + 1 + 10 = 12.
            if (messageCase_ == MessageOneofCase.ParticipantConnected) size += 1 + CodedOutputStream.ComputeMessageSize(ParticipantConnected);
            if (messageCase_ == MessageOneofCase.ParticipantDisconnected) size += 1 + CodedOutputStream.ComputeMessageSize(ParticipantDisconnected);
            if (messageCase_ == MessageOneofCase.LocalTrackPublished) size += 1 + CodedOutputStream.ComputeMessageSize(LocalTrackPublished);
            if (messageCase_ == MessageOneofCase.LocalTrackUnpublished) size += 1 + CodedOutputStream.ComputeMessageSize(LocalTrackUnpublished);
            if (messageCase_ == MessageOneofCase.LocalTrackSubscribed) size += 1 + CodedOutputStream.ComputeMessageSize(LocalTrackSubscribed);
            if (messageCase_ == MessageOneofCase.TrackPublished) size += 1 + CodedOutputStream.ComputeMessageSize(TrackPublished);
            if (messageCase_ == MessageOneofCase.TrackUnpublished) size += 1 + CodedOutputStream.ComputeMessageSize(TrackUnpublished);
            if (messageCase_ == MessageOneofCase.TrackSubscribed) size += 1 + CodedOutputStream.ComputeMessageSize(TrackSubscribed);
            if (messageCase_ == MessageOneofCase.TrackUnsubscribed) size += 1 + CodedOutputStream.ComputeMessageSize(TrackUnsubscribed);
            if (messageCase_ == MessageOneofCase.TrackSubscriptionFailed) size += 1 + CodedOutputStream.ComputeMessageSize(TrackSubscriptionFailed);
            if (messageCase_ == MessageOneofCase.TrackMuted) size += 1 + CodedOutputStream.ComputeMessageSize(TrackMuted);
            if (messageCase_ == MessageOneofCase.TrackUnmuted) size += 1 + CodedOutputStream.ComputeMessageSize(TrackUnmuted);
            if (messageCase_ == MessageOneofCase.ActiveSpeakersChanged) size += 1 + CodedOutputStream.ComputeMessageSize(ActiveSpeakersChanged);
            if (messageCase_ == MessageOneofCase.RoomMetadataChanged) size += 1 + CodedOutputStream.ComputeMessageSize(RoomMetadataChanged);
            // From field 16 on, the tag takes two bytes, matching the two raw tag bytes
            // InternalWriteTo writes. A RoomSidChanged payload of size 10 adds 2 + 1 + 10 = 13.
            if (messageCase_ == MessageOneofCase.RoomSidChanged) size += 2 + CodedOutputStream.ComputeMessageSize(RoomSidChanged);
            if (messageCase_ == MessageOneofCase.ParticipantMetadataChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantMetadataChanged);
            if (messageCase_ == MessageOneofCase.ParticipantNameChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantNameChanged);
            if (messageCase_ == MessageOneofCase.ParticipantAttributesChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantAttributesChanged);
            if (messageCase_ == MessageOneofCase.ConnectionQualityChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ConnectionQualityChanged);
            if (messageCase_ == MessageOneofCase.ConnectionStateChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ConnectionStateChanged);
            if (messageCase_ == MessageOneofCase.Disconnected) size += 2 + CodedOutputStream.ComputeMessageSize(Disconnected);
            if (messageCase_ == MessageOneofCase.Reconnecting) size += 2 + CodedOutputStream.ComputeMessageSize(Reconnecting);
            if (messageCase_ == MessageOneofCase.Reconnected) size += 2 + CodedOutputStream.ComputeMessageSize(Reconnected);
            if (messageCase_ == MessageOneofCase.E2EeStateChanged) size += 2 + CodedOutputStream.ComputeMessageSize(E2EeStateChanged);
            if (messageCase_ == MessageOneofCase.Eos) size += 2 + CodedOutputStream.ComputeMessageSize(Eos);
            if (messageCase_ == MessageOneofCase.DataPacketReceived) size += 2 + CodedOutputStream.ComputeMessageSize(DataPacketReceived);
            if (messageCase_ == MessageOneofCase.TranscriptionReceived) size += 2 + CodedOutputStream.ComputeMessageSize(TranscriptionReceived);
            if (messageCase_ == MessageOneofCase.ChatMessage) size += 2 + CodedOutputStream.ComputeMessageSize(ChatMessage);
            if (messageCase_ == MessageOneofCase.StreamHeaderReceived) size += 2 + CodedOutputStream.ComputeMessageSize(StreamHeaderReceived);
            if (messageCase_ == MessageOneofCase.StreamChunkReceived) size += 2 + CodedOutputStream.ComputeMessageSize(StreamChunkReceived);
            if (messageCase_ == MessageOneofCase.StreamTrailerReceived) size += 2 + CodedOutputStream.ComputeMessageSize(StreamTrailerReceived);
            if (messageCase_ == MessageOneofCase.DataChannelLowThresholdChanged) size += 2 + CodedOutputStream.ComputeMessageSize(DataChannelLowThresholdChanged);
            if (messageCase_ == MessageOneofCase.ByteStreamOpened) size += 2 + CodedOutputStream.ComputeMessageSize(ByteStreamOpened);
            if (messageCase_ == MessageOneofCase.TextStreamOpened) size += 2 + CodedOutputStream.ComputeMessageSize(TextStreamOpened);
            if (messageCase_ == MessageOneofCase.RoomUpdated) size += 2 + CodedOutputStream.ComputeMessageSize(RoomUpdated);
            if (messageCase_ == MessageOneofCase.Moved) size += 2 + CodedOutputStream.ComputeMessageSize(Moved);
            if (messageCase_ == MessageOneofCase.ParticipantsUpdated) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantsUpdated);
            if (messageCase_ == MessageOneofCase.ParticipantEncryptionStatusChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantEncryptionStatusChanged);
            // The order of these lines does not affect the sum, so ParticipantPermissionChanged
            // can come before TokenRefreshed here while the writer emits them the other way round.
            if (messageCase_ == MessageOneofCase.ParticipantPermissionChanged) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantPermissionChanged);
            if (messageCase_ == MessageOneofCase.TokenRefreshed) size += 2 + CodedOutputStream.ComputeMessageSize(TokenRefreshed);
            if (messageCase_ == MessageOneofCase.ParticipantActive) size += 2 + CodedOutputStream.ComputeMessageSize(ParticipantActive);
            if (messageCase_ == MessageOneofCase.DataTrackPublished) size += 2 + CodedOutputStream.ComputeMessageSize(DataTrackPublished);
            if (messageCase_ == MessageOneofCase.DataTrackUnpublished) size += 2 + CodedOutputStream.ComputeMessageSize(DataTrackUnpublished);
            if (messageCase_ == MessageOneofCase.LocalTrackRepublished) size += 2 + CodedOutputStream.ComputeMessageSize(LocalTrackRepublished);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(RoomEvent other)
        {
            // Merging null does nothing and raises no error.
            if (other == null) return;
            // Only a handle present in other overwrites this one, and a present 0 does overwrite.
            // A handle absent in other leaves this handle and its presence bit unchanged.
            if (other.HasRoomHandle) RoomHandle = other.RoomHandle;
            // Dispatches on other's case. When other holds no payload, no branch matches and this
            // event's payload is left as is.
            switch (other.MessageCase)
            {
                case MessageOneofCase.ParticipantConnected:
                    // If this event already holds the same case, the existing payload is merged
                    // into in place. If it holds a different case or none, the getter returns
                    // null, so a new empty payload is set (switching the case and dropping the old
                    // payload) and other's payload is merged into it. Either way this event never
                    // takes other's payload object itself.
                    if (ParticipantConnected == null) ParticipantConnected = new ParticipantConnected();
                    ParticipantConnected.MergeFrom(other.ParticipantConnected);
                    break;
                case MessageOneofCase.ParticipantDisconnected:
                    if (ParticipantDisconnected == null) ParticipantDisconnected = new ParticipantDisconnected();
                    ParticipantDisconnected.MergeFrom(other.ParticipantDisconnected);
                    break;
                case MessageOneofCase.LocalTrackPublished:
                    if (LocalTrackPublished == null) LocalTrackPublished = new LocalTrackPublished();
                    LocalTrackPublished.MergeFrom(other.LocalTrackPublished);
                    break;
                case MessageOneofCase.LocalTrackUnpublished:
                    if (LocalTrackUnpublished == null) LocalTrackUnpublished = new LocalTrackUnpublished();
                    LocalTrackUnpublished.MergeFrom(other.LocalTrackUnpublished);
                    break;
                case MessageOneofCase.LocalTrackSubscribed:
                    if (LocalTrackSubscribed == null) LocalTrackSubscribed = new LocalTrackSubscribed();
                    LocalTrackSubscribed.MergeFrom(other.LocalTrackSubscribed);
                    break;
                case MessageOneofCase.TrackPublished:
                    if (TrackPublished == null) TrackPublished = new TrackPublished();
                    TrackPublished.MergeFrom(other.TrackPublished);
                    break;
                case MessageOneofCase.TrackUnpublished:
                    if (TrackUnpublished == null) TrackUnpublished = new TrackUnpublished();
                    TrackUnpublished.MergeFrom(other.TrackUnpublished);
                    break;
                case MessageOneofCase.TrackSubscribed:
                    if (TrackSubscribed == null) TrackSubscribed = new TrackSubscribed();
                    TrackSubscribed.MergeFrom(other.TrackSubscribed);
                    break;
                case MessageOneofCase.TrackUnsubscribed:
                    if (TrackUnsubscribed == null) TrackUnsubscribed = new TrackUnsubscribed();
                    TrackUnsubscribed.MergeFrom(other.TrackUnsubscribed);
                    break;
                case MessageOneofCase.TrackSubscriptionFailed:
                    if (TrackSubscriptionFailed == null) TrackSubscriptionFailed = new TrackSubscriptionFailed();
                    TrackSubscriptionFailed.MergeFrom(other.TrackSubscriptionFailed);
                    break;
                case MessageOneofCase.TrackMuted:
                    if (TrackMuted == null) TrackMuted = new TrackMuted();
                    TrackMuted.MergeFrom(other.TrackMuted);
                    break;
                case MessageOneofCase.TrackUnmuted:
                    if (TrackUnmuted == null) TrackUnmuted = new TrackUnmuted();
                    TrackUnmuted.MergeFrom(other.TrackUnmuted);
                    break;
                case MessageOneofCase.ActiveSpeakersChanged:
                    if (ActiveSpeakersChanged == null) ActiveSpeakersChanged = new ActiveSpeakersChanged();
                    ActiveSpeakersChanged.MergeFrom(other.ActiveSpeakersChanged);
                    break;
                case MessageOneofCase.RoomMetadataChanged:
                    if (RoomMetadataChanged == null) RoomMetadataChanged = new RoomMetadataChanged();
                    RoomMetadataChanged.MergeFrom(other.RoomMetadataChanged);
                    break;
                case MessageOneofCase.RoomSidChanged:
                    if (RoomSidChanged == null) RoomSidChanged = new RoomSidChanged();
                    RoomSidChanged.MergeFrom(other.RoomSidChanged);
                    break;
                case MessageOneofCase.ParticipantMetadataChanged:
                    if (ParticipantMetadataChanged == null) ParticipantMetadataChanged = new ParticipantMetadataChanged();
                    ParticipantMetadataChanged.MergeFrom(other.ParticipantMetadataChanged);
                    break;
                case MessageOneofCase.ParticipantNameChanged:
                    if (ParticipantNameChanged == null) ParticipantNameChanged = new ParticipantNameChanged();
                    ParticipantNameChanged.MergeFrom(other.ParticipantNameChanged);
                    break;
                case MessageOneofCase.ParticipantAttributesChanged:
                    if (ParticipantAttributesChanged == null) ParticipantAttributesChanged = new ParticipantAttributesChanged();
                    ParticipantAttributesChanged.MergeFrom(other.ParticipantAttributesChanged);
                    break;
                case MessageOneofCase.ConnectionQualityChanged:
                    if (ConnectionQualityChanged == null) ConnectionQualityChanged = new ConnectionQualityChanged();
                    ConnectionQualityChanged.MergeFrom(other.ConnectionQualityChanged);
                    break;
                case MessageOneofCase.ConnectionStateChanged:
                    if (ConnectionStateChanged == null) ConnectionStateChanged = new ConnectionStateChanged();
                    ConnectionStateChanged.MergeFrom(other.ConnectionStateChanged);
                    break;
                case MessageOneofCase.Disconnected:
                    if (Disconnected == null) Disconnected = new Disconnected();
                    Disconnected.MergeFrom(other.Disconnected);
                    break;
                case MessageOneofCase.Reconnecting:
                    if (Reconnecting == null) Reconnecting = new Reconnecting();
                    Reconnecting.MergeFrom(other.Reconnecting);
                    break;
                case MessageOneofCase.Reconnected:
                    if (Reconnected == null) Reconnected = new Reconnected();
                    Reconnected.MergeFrom(other.Reconnected);
                    break;
                case MessageOneofCase.E2EeStateChanged:
                    if (E2EeStateChanged == null) E2EeStateChanged = new E2eeStateChanged();
                    E2EeStateChanged.MergeFrom(other.E2EeStateChanged);
                    break;
                case MessageOneofCase.Eos:
                    if (Eos == null) Eos = new RoomEOS();
                    Eos.MergeFrom(other.Eos);
                    break;
                case MessageOneofCase.DataPacketReceived:
                    if (DataPacketReceived == null) DataPacketReceived = new DataPacketReceived();
                    DataPacketReceived.MergeFrom(other.DataPacketReceived);
                    break;
                case MessageOneofCase.TranscriptionReceived:
                    if (TranscriptionReceived == null) TranscriptionReceived = new TranscriptionReceived();
                    TranscriptionReceived.MergeFrom(other.TranscriptionReceived);
                    break;
                case MessageOneofCase.ChatMessage:
                    if (ChatMessage == null) ChatMessage = new ChatMessageReceived();
                    ChatMessage.MergeFrom(other.ChatMessage);
                    break;
                case MessageOneofCase.StreamHeaderReceived:
                    if (StreamHeaderReceived == null) StreamHeaderReceived = new DataStreamHeaderReceived();
                    StreamHeaderReceived.MergeFrom(other.StreamHeaderReceived);
                    break;
                case MessageOneofCase.StreamChunkReceived:
                    if (StreamChunkReceived == null) StreamChunkReceived = new DataStreamChunkReceived();
                    StreamChunkReceived.MergeFrom(other.StreamChunkReceived);
                    break;
                case MessageOneofCase.StreamTrailerReceived:
                    if (StreamTrailerReceived == null) StreamTrailerReceived = new DataStreamTrailerReceived();
                    StreamTrailerReceived.MergeFrom(other.StreamTrailerReceived);
                    break;
                case MessageOneofCase.DataChannelLowThresholdChanged:
                    if (DataChannelLowThresholdChanged == null) DataChannelLowThresholdChanged = new DataChannelBufferedAmountLowThresholdChanged();
                    DataChannelLowThresholdChanged.MergeFrom(other.DataChannelLowThresholdChanged);
                    break;
                case MessageOneofCase.ByteStreamOpened:
                    if (ByteStreamOpened == null) ByteStreamOpened = new ByteStreamOpened();
                    ByteStreamOpened.MergeFrom(other.ByteStreamOpened);
                    break;
                case MessageOneofCase.TextStreamOpened:
                    if (TextStreamOpened == null) TextStreamOpened = new TextStreamOpened();
                    TextStreamOpened.MergeFrom(other.TextStreamOpened);
                    break;
                case MessageOneofCase.RoomUpdated:
                    // RoomUpdated and Moved both build a RoomInfo, and other's case alone decides
                    // which one is set. Merging a Moved event into one holding RoomUpdated
                    // replaces that RoomInfo with a new one instead of combining the two.
                    if (RoomUpdated == null) RoomUpdated = new RoomInfo();
                    RoomUpdated.MergeFrom(other.RoomUpdated);
                    break;
                case MessageOneofCase.Moved:
                    if (Moved == null) Moved = new RoomInfo();
                    Moved.MergeFrom(other.Moved);
                    break;
                case MessageOneofCase.ParticipantsUpdated:
                    if (ParticipantsUpdated == null) ParticipantsUpdated = new ParticipantsUpdated();
                    ParticipantsUpdated.MergeFrom(other.ParticipantsUpdated);
                    break;
                case MessageOneofCase.ParticipantEncryptionStatusChanged:
                    if (ParticipantEncryptionStatusChanged == null) ParticipantEncryptionStatusChanged = new ParticipantEncryptionStatusChanged();
                    ParticipantEncryptionStatusChanged.MergeFrom(other.ParticipantEncryptionStatusChanged);
                    break;
                case MessageOneofCase.ParticipantPermissionChanged:
                    if (ParticipantPermissionChanged == null) ParticipantPermissionChanged = new ParticipantPermissionChanged();
                    ParticipantPermissionChanged.MergeFrom(other.ParticipantPermissionChanged);
                    break;
                case MessageOneofCase.TokenRefreshed:
                    if (TokenRefreshed == null) TokenRefreshed = new TokenRefreshed();
                    TokenRefreshed.MergeFrom(other.TokenRefreshed);
                    break;
                case MessageOneofCase.ParticipantActive:
                    if (ParticipantActive == null) ParticipantActive = new ParticipantActive();
                    ParticipantActive.MergeFrom(other.ParticipantActive);
                    break;
                case MessageOneofCase.DataTrackPublished:
                    if (DataTrackPublished == null) DataTrackPublished = new DataTrackPublished();
                    DataTrackPublished.MergeFrom(other.DataTrackPublished);
                    break;
                case MessageOneofCase.DataTrackUnpublished:
                    if (DataTrackUnpublished == null) DataTrackUnpublished = new DataTrackUnpublished();
                    DataTrackUnpublished.MergeFrom(other.DataTrackUnpublished);
                    break;
                case MessageOneofCase.LocalTrackRepublished:
                    if (LocalTrackRepublished == null) LocalTrackRepublished = new LocalTrackRepublished();
                    LocalTrackRepublished.MergeFrom(other.LocalTrackRepublished);
                    break;
            }
            // Unknown fields from both sides are combined, not replaced. The result is assigned
            // back because this event may have had no set to merge into.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            // Hands off to the input stream, which parses through IBufferMessage.InternalMergeFrom
            // below. Fields already set stay set unless the input supplies new values for them.
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // Reads one tag per iteration. ReadTag returns 0 at the end of the input or at the
            // current length limit, which ends the loop normally.
            while ((tag = input.ReadTag()) != 0)
            {
                // Wire type 4 marks the end of a group. Seeing it means this message was being
                // read as a group, so parsing returns to the caller without reading further.
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    // Any tag not listed here is stored in the unknown-field set rather than
                    // rejected. That includes a known field number with an unexpected wire type,
                    // such as tag 9 for field 1. The helper reads the value according to the tag's
                    // wire type.
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Field 1 read as a varint. Going through the setter also sets the presence
                    // bit, and a later tag 8 overwrites the earlier value.
                    case 8:
                        RoomHandle = input.ReadUInt64();
                        break;
                    case 18:
                    {
                        // Each payload is read into a fresh object rather than directly into the
                        // current one.
                        var subBuilder = new ParticipantConnected();
                        // When the same payload field is already active, for instance because this
                        // tag appeared earlier in the input, its contents are copied in first, so
                        // the repeated occurrence merges with the earlier one instead of replacing
                        // it. If a different payload is active, this step is skipped and the new
                        // payload starts empty.
                        if (messageCase_ == MessageOneofCase.ParticipantConnected) subBuilder.MergeFrom(ParticipantConnected);
                        // Reads the length prefix and parses exactly that many bytes into the
                        // builder, under the library's recursion limit.
                        input.ReadMessage(subBuilder);
                        // Assigning through the setter makes this the active case and discards any
                        // other payload an earlier tag had set. When one input carries several
                        // different payload tags, the last one wins.
                        ParticipantConnected = subBuilder;
                        break;
                    }
                    case 26:
                    {
                        var subBuilder = new ParticipantDisconnected();
                        if (messageCase_ == MessageOneofCase.ParticipantDisconnected) subBuilder.MergeFrom(ParticipantDisconnected);
                        input.ReadMessage(subBuilder);
                        ParticipantDisconnected = subBuilder;
                        break;
                    }
                    case 34:
                    {
                        var subBuilder = new LocalTrackPublished();
                        if (messageCase_ == MessageOneofCase.LocalTrackPublished) subBuilder.MergeFrom(LocalTrackPublished);
                        input.ReadMessage(subBuilder);
                        LocalTrackPublished = subBuilder;
                        break;
                    }
                    case 42:
                    {
                        var subBuilder = new LocalTrackUnpublished();
                        if (messageCase_ == MessageOneofCase.LocalTrackUnpublished) subBuilder.MergeFrom(LocalTrackUnpublished);
                        input.ReadMessage(subBuilder);
                        LocalTrackUnpublished = subBuilder;
                        break;
                    }
                    case 50:
                    {
                        var subBuilder = new LocalTrackSubscribed();
                        if (messageCase_ == MessageOneofCase.LocalTrackSubscribed) subBuilder.MergeFrom(LocalTrackSubscribed);
                        input.ReadMessage(subBuilder);
                        LocalTrackSubscribed = subBuilder;
                        break;
                    }
                    case 58:
                    {
                        var subBuilder = new TrackPublished();
                        if (messageCase_ == MessageOneofCase.TrackPublished) subBuilder.MergeFrom(TrackPublished);
                        input.ReadMessage(subBuilder);
                        TrackPublished = subBuilder;
                        break;
                    }
                    case 66:
                    {
                        var subBuilder = new TrackUnpublished();
                        if (messageCase_ == MessageOneofCase.TrackUnpublished) subBuilder.MergeFrom(TrackUnpublished);
                        input.ReadMessage(subBuilder);
                        TrackUnpublished = subBuilder;
                        break;
                    }
                    case 74:
                    {
                        var subBuilder = new TrackSubscribed();
                        if (messageCase_ == MessageOneofCase.TrackSubscribed) subBuilder.MergeFrom(TrackSubscribed);
                        input.ReadMessage(subBuilder);
                        TrackSubscribed = subBuilder;
                        break;
                    }
                    case 82:
                    {
                        var subBuilder = new TrackUnsubscribed();
                        if (messageCase_ == MessageOneofCase.TrackUnsubscribed) subBuilder.MergeFrom(TrackUnsubscribed);
                        input.ReadMessage(subBuilder);
                        TrackUnsubscribed = subBuilder;
                        break;
                    }
                    case 90:
                    {
                        var subBuilder = new TrackSubscriptionFailed();
                        if (messageCase_ == MessageOneofCase.TrackSubscriptionFailed) subBuilder.MergeFrom(TrackSubscriptionFailed);
                        input.ReadMessage(subBuilder);
                        TrackSubscriptionFailed = subBuilder;
                        break;
                    }
                    case 98:
                    {
                        var subBuilder = new TrackMuted();
                        if (messageCase_ == MessageOneofCase.TrackMuted) subBuilder.MergeFrom(TrackMuted);
                        input.ReadMessage(subBuilder);
                        TrackMuted = subBuilder;
                        break;
                    }
                    case 106:
                    {
                        var subBuilder = new TrackUnmuted();
                        if (messageCase_ == MessageOneofCase.TrackUnmuted) subBuilder.MergeFrom(TrackUnmuted);
                        input.ReadMessage(subBuilder);
                        TrackUnmuted = subBuilder;
                        break;
                    }
                    case 114:
                    {
                        var subBuilder = new ActiveSpeakersChanged();
                        if (messageCase_ == MessageOneofCase.ActiveSpeakersChanged) subBuilder.MergeFrom(ActiveSpeakersChanged);
                        input.ReadMessage(subBuilder);
                        ActiveSpeakersChanged = subBuilder;
                        break;
                    }
                    case 122:
                    {
                        var subBuilder = new RoomMetadataChanged();
                        if (messageCase_ == MessageOneofCase.RoomMetadataChanged) subBuilder.MergeFrom(RoomMetadataChanged);
                        input.ReadMessage(subBuilder);
                        RoomMetadataChanged = subBuilder;
                        break;
                    }
                    // Tag 130 is field 16 read back from its two wire bytes. ReadTag has already
                    // decoded the varint, so the case label is the full value, not the first byte.
                    case 130:
                    {
                        var subBuilder = new RoomSidChanged();
                        if (messageCase_ == MessageOneofCase.RoomSidChanged) subBuilder.MergeFrom(RoomSidChanged);
                        input.ReadMessage(subBuilder);
                        RoomSidChanged = subBuilder;
                        break;
                    }
                    case 138:
                    {
                        var subBuilder = new ParticipantMetadataChanged();
                        if (messageCase_ == MessageOneofCase.ParticipantMetadataChanged) subBuilder.MergeFrom(ParticipantMetadataChanged);
                        input.ReadMessage(subBuilder);
                        ParticipantMetadataChanged = subBuilder;
                        break;
                    }
                    case 146:
                    {
                        var subBuilder = new ParticipantNameChanged();
                        if (messageCase_ == MessageOneofCase.ParticipantNameChanged) subBuilder.MergeFrom(ParticipantNameChanged);
                        input.ReadMessage(subBuilder);
                        ParticipantNameChanged = subBuilder;
                        break;
                    }
                    case 154:
                    {
                        var subBuilder = new ParticipantAttributesChanged();
                        if (messageCase_ == MessageOneofCase.ParticipantAttributesChanged) subBuilder.MergeFrom(ParticipantAttributesChanged);
                        input.ReadMessage(subBuilder);
                        ParticipantAttributesChanged = subBuilder;
                        break;
                    }
                    case 162:
                    {
                        var subBuilder = new ConnectionQualityChanged();
                        if (messageCase_ == MessageOneofCase.ConnectionQualityChanged) subBuilder.MergeFrom(ConnectionQualityChanged);
                        input.ReadMessage(subBuilder);
                        ConnectionQualityChanged = subBuilder;
                        break;
                    }
                    case 170:
                    {
                        var subBuilder = new ConnectionStateChanged();
                        if (messageCase_ == MessageOneofCase.ConnectionStateChanged) subBuilder.MergeFrom(ConnectionStateChanged);
                        input.ReadMessage(subBuilder);
                        ConnectionStateChanged = subBuilder;
                        break;
                    }
                    case 178:
                    {
                        var subBuilder = new Disconnected();
                        if (messageCase_ == MessageOneofCase.Disconnected) subBuilder.MergeFrom(Disconnected);
                        input.ReadMessage(subBuilder);
                        Disconnected = subBuilder;
                        break;
                    }
                    case 186:
                    {
                        var subBuilder = new Reconnecting();
                        if (messageCase_ == MessageOneofCase.Reconnecting) subBuilder.MergeFrom(Reconnecting);
                        input.ReadMessage(subBuilder);
                        Reconnecting = subBuilder;
                        break;
                    }
                    case 194:
                    {
                        var subBuilder = new Reconnected();
                        if (messageCase_ == MessageOneofCase.Reconnected) subBuilder.MergeFrom(Reconnected);
                        input.ReadMessage(subBuilder);
                        Reconnected = subBuilder;
                        break;
                    }
                    case 202:
                    {
                        var subBuilder = new E2eeStateChanged();
                        if (messageCase_ == MessageOneofCase.E2EeStateChanged) subBuilder.MergeFrom(E2EeStateChanged);
                        input.ReadMessage(subBuilder);
                        E2EeStateChanged = subBuilder;
                        break;
                    }
                    case 210:
                    {
                        var subBuilder = new RoomEOS();
                        if (messageCase_ == MessageOneofCase.Eos) subBuilder.MergeFrom(Eos);
                        input.ReadMessage(subBuilder);
                        Eos = subBuilder;
                        break;
                    }
                    case 218:
                    {
                        var subBuilder = new DataPacketReceived();
                        if (messageCase_ == MessageOneofCase.DataPacketReceived) subBuilder.MergeFrom(DataPacketReceived);
                        input.ReadMessage(subBuilder);
                        DataPacketReceived = subBuilder;
                        break;
                    }
                    case 226:
                    {
                        var subBuilder = new TranscriptionReceived();
                        if (messageCase_ == MessageOneofCase.TranscriptionReceived) subBuilder.MergeFrom(TranscriptionReceived);
                        input.ReadMessage(subBuilder);
                        TranscriptionReceived = subBuilder;
                        break;
                    }
                    case 234:
                    {
                        var subBuilder = new ChatMessageReceived();
                        if (messageCase_ == MessageOneofCase.ChatMessage) subBuilder.MergeFrom(ChatMessage);
                        input.ReadMessage(subBuilder);
                        ChatMessage = subBuilder;
                        break;
                    }
                    case 242:
                    {
                        var subBuilder = new DataStreamHeaderReceived();
                        if (messageCase_ == MessageOneofCase.StreamHeaderReceived) subBuilder.MergeFrom(StreamHeaderReceived);
                        input.ReadMessage(subBuilder);
                        StreamHeaderReceived = subBuilder;
                        break;
                    }
                    case 250:
                    {
                        var subBuilder = new DataStreamChunkReceived();
                        if (messageCase_ == MessageOneofCase.StreamChunkReceived) subBuilder.MergeFrom(StreamChunkReceived);
                        input.ReadMessage(subBuilder);
                        StreamChunkReceived = subBuilder;
                        break;
                    }
                    // 258 = 32 << 3 | 2, which arrives on the wire as 130, 2. From here on the
                    // labels continue in steps of 8, one per field number.
                    case 258:
                    {
                        var subBuilder = new DataStreamTrailerReceived();
                        if (messageCase_ == MessageOneofCase.StreamTrailerReceived) subBuilder.MergeFrom(StreamTrailerReceived);
                        input.ReadMessage(subBuilder);
                        StreamTrailerReceived = subBuilder;
                        break;
                    }
                    case 266:
                    {
                        var subBuilder = new DataChannelBufferedAmountLowThresholdChanged();
                        if (messageCase_ == MessageOneofCase.DataChannelLowThresholdChanged) subBuilder.MergeFrom(DataChannelLowThresholdChanged);
                        input.ReadMessage(subBuilder);
                        DataChannelLowThresholdChanged = subBuilder;
                        break;
                    }
                    case 274:
                    {
                        var subBuilder = new ByteStreamOpened();
                        if (messageCase_ == MessageOneofCase.ByteStreamOpened) subBuilder.MergeFrom(ByteStreamOpened);
                        input.ReadMessage(subBuilder);
                        ByteStreamOpened = subBuilder;
                        break;
                    }
                    case 282:
                    {
                        var subBuilder = new TextStreamOpened();
                        if (messageCase_ == MessageOneofCase.TextStreamOpened) subBuilder.MergeFrom(TextStreamOpened);
                        input.ReadMessage(subBuilder);
                        TextStreamOpened = subBuilder;
                        break;
                    }
                    // Both 290 (RoomUpdated) and 298 (Moved) parse a RoomInfo. The existing
                    // RoomInfo is merged in only if the active case is the same field, so a Moved
                    // tag after a RoomUpdated tag starts from an empty RoomInfo.
                    case 290:
                    {
                        var subBuilder = new RoomInfo();
                        if (messageCase_ == MessageOneofCase.RoomUpdated) subBuilder.MergeFrom(RoomUpdated);
                        input.ReadMessage(subBuilder);
                        RoomUpdated = subBuilder;
                        break;
                    }
                    case 298:
                    {
                        var subBuilder = new RoomInfo();
                        if (messageCase_ == MessageOneofCase.Moved) subBuilder.MergeFrom(Moved);
                        input.ReadMessage(subBuilder);
                        Moved = subBuilder;
                        break;
                    }
                    case 306:
                    {
                        var subBuilder = new ParticipantsUpdated();
                        if (messageCase_ == MessageOneofCase.ParticipantsUpdated) subBuilder.MergeFrom(ParticipantsUpdated);
                        input.ReadMessage(subBuilder);
                        ParticipantsUpdated = subBuilder;
                        break;
                    }
                    case 314:
                    {
                        var subBuilder = new ParticipantEncryptionStatusChanged();
                        if (messageCase_ == MessageOneofCase.ParticipantEncryptionStatusChanged) subBuilder.MergeFrom(ParticipantEncryptionStatusChanged);
                        input.ReadMessage(subBuilder);
                        ParticipantEncryptionStatusChanged = subBuilder;
                        break;
                    }
                    // 322 is field 40, TokenRefreshed, and 330 below is field 41,
                    // ParticipantPermissionChanged. The labels follow field numbers, not the order
                    // in which the properties are declared.
                    case 322:
                    {
                        var subBuilder = new TokenRefreshed();
                        if (messageCase_ == MessageOneofCase.TokenRefreshed) subBuilder.MergeFrom(TokenRefreshed);
                        input.ReadMessage(subBuilder);
                        TokenRefreshed = subBuilder;
                        break;
                    }
                    case 330:
                    {
                        var subBuilder = new ParticipantPermissionChanged();
                        if (messageCase_ == MessageOneofCase.ParticipantPermissionChanged) subBuilder.MergeFrom(ParticipantPermissionChanged);
                        input.ReadMessage(subBuilder);
                        ParticipantPermissionChanged = subBuilder;
                        break;
                    }
                    case 338:
                    {
                        var subBuilder = new ParticipantActive();
                        if (messageCase_ == MessageOneofCase.ParticipantActive) subBuilder.MergeFrom(ParticipantActive);
                        input.ReadMessage(subBuilder);
                        ParticipantActive = subBuilder;
                        break;
                    }
                    case 346:
                    {
                        var subBuilder = new DataTrackPublished();
                        if (messageCase_ == MessageOneofCase.DataTrackPublished) subBuilder.MergeFrom(DataTrackPublished);
                        input.ReadMessage(subBuilder);
                        DataTrackPublished = subBuilder;
                        break;
                    }
                    case 354:
                    {
                        var subBuilder = new DataTrackUnpublished();
                        if (messageCase_ == MessageOneofCase.DataTrackUnpublished) subBuilder.MergeFrom(DataTrackUnpublished);
                        input.ReadMessage(subBuilder);
                        DataTrackUnpublished = subBuilder;
                        break;
                    }
                    // 362 = 45 << 3 | 2, the last payload tag this switch lists. Any higher field
                    // number falls to the default branch and is kept as an unknown field.
                    case 362:
                    {
                        var subBuilder = new LocalTrackRepublished();
                        if (messageCase_ == MessageOneofCase.LocalTrackRepublished) subBuilder.MergeFrom(LocalTrackRepublished);
                        input.ReadMessage(subBuilder);
                        LocalTrackRepublished = subBuilder;
                        break;
                    }
                }
            }
        }
    }
}
