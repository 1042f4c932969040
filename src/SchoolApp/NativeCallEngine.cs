/*
 * Runs one voice and video call through a native RTC layer that is reached by request and event
 * messages through NativeRtc. It reports to the UI as JSON messages on Message, plus video tile
 * and frame events. UI commands enter ExecuteAsync, which serializes them through a one-slot
 * semaphore so that connecting, preference changes, toggles and camera or share start and stop
 * never interleave; leave skips that lock. Native events arrive at Receive: room events are posted
 * to the captured UI context, while audio and video frames are handled where they arrive and their
 * native payloads released. After each command or room event, State emits a full snapshot, and
 * Dispose, also reached through LeaveAsync, drops the native handles the engine holds and
 * disconnects the room.
 */
using SelvaTo.Proto;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace SchoolApp;

internal sealed class NativeCallEngine : IDisposable
{
    /// <summary>
    /// Captured in the constructor; Post and the room-event handling in Receive marshal work back
    /// onto this context.
    /// </summary>
    private readonly SynchronizationContext _ui;
    /// <summary>
    /// One slot: ExecuteAsync and StopClosedVideoAsync both wait on it, so only one command mutates
    /// call state at a time.
    /// </summary>
    private readonly SemaphoreSlim _commands = new(1);
    /// <summary>
    /// Cancelled by LeaveAsync and Dispose so pending native sends and lock waits stop.
    /// </summary>
    private readonly CancellationTokenSource _stop = new();
    private readonly Dictionary<string, Person> _people = [];
    private readonly Dictionary<string, Publication> _publications = [];
    /// <summary>
    /// Keyed by native stream handle because frame events identify streams that way; concurrent
    /// because Receive reads it while the UI side adds and removes entries.
    /// </summary>
    private readonly ConcurrentDictionary<ulong, Remote> _streams = new();
    private CallPreferences _preferences = new();
    private NativeCallAudio? _audio;
    /// <summary>
    /// Native handle ids; zero means not created yet or already released, which is why Microphone
    /// and StartVideoAsync test against zero.
    /// </summary>
    private ulong _room, _local, _microphone;
    /// <summary>
    /// Null when that video is off; ExecuteAsync toggles on exactly this null check.
    /// </summary>
    private LocalVideo? _camera, _share;
    private string _connection = "disconnected";
    private string _identity = "";
    private bool _muted, _deafened, _pttDown, _leaving;
    /// <summary>
    /// Volatile because Receive and capture callbacks read it outside the UI context.
    /// </summary>
    private volatile bool _disposed;
    /// <summary>
    /// When false, connect skips audio device configuration and the device list.
    /// </summary>
    private readonly bool _captureDevices;

    internal NativeCallEngine(bool captureDevices = true)
    {
        // Throws when there is no SynchronizationContext, since every posted callback needs one.
        _ui = SynchronizationContext.Current ?? throw new InvalidOperationException("The native call engine must be created on the UI thread.");
        _captureDevices = captureDevices;
        // Subscribes to a static event; Dispose unsubscribes, which is what lets the engine stop
        // receiving native traffic.
        NativeRtc.Event += Receive;
    }

    internal event Action<JsonElement>? Message;
    internal event Action<string, string, bool, bool>? VideoAdded;
    internal event Action<string>? VideoRemoved;
    internal event Action<string, byte[], int, int, int>? VideoFrame;
    /// <summary>
    /// Read from capture and native threads; when false, local frames are still sent to the call
    /// but not shown, and remote frames are skipped before any copy.
    /// </summary>
    internal volatile bool RenderVideo = true;

    private void Emit(object value) => Message?.Invoke(JsonSerializer.SerializeToElement(value, NativeCallService.Json));
    /// <summary>
    /// Callbacks that run after disposal are dropped, and exceptions turn into error messages
    /// instead of escaping onto the UI loop.
    /// </summary>
    private void Post(Action action) => _ui.Post(_ =>
    {
        if (_disposed) return;
        try { action(); } catch (Exception exception) { Error(exception.Message); }
    }, null);
    private void Error(string message, bool fatal = false) => Emit(new { type = "error", message, fatal });

    /// <summary>
    /// Lists audio devices synchronously, then awaits video devices and emits both as one array.
    /// </summary>
    internal async Task DevicesAsync()
    {
        try
        {
            IEnumerable<object> audio = NativeCallAudio.Devices();
            object[] devices = [.. audio, .. await NativeVideoCapture.DevicesAsync()];
            if (!_disposed) Emit(new { type = "devices", devices });
        }
        catch (Exception exception) { if (!_disposed) Error(exception.Message); }
    }

    internal async Task ExecuteAsync(JsonElement data, nint owner)
    {
        string action = data.GetProperty("type").GetString()!;
        // The pressed flag is stored before waiting for the lock, so the latest key state is
        // already recorded when the queued ptt command applies it.
        if (action == "ptt") _pttDown = data.GetProperty("pressed").GetBoolean();
        // Leave bypasses the lock so it can interrupt a long connect; LeaveAsync cancels _stop,
        // which aborts the work holding the lock.
        if (action == "leave")
        {
            await LeaveAsync();
            return;
        }

        // If the call is left while waiting here, the cancellation propagates to the caller
        // without a Release, since the slot was never taken.
        await _commands.WaitAsync(_stop.Token);
        try
        {
            // Disposal may have happened while this command waited for the lock.
            if (_disposed) return;
            switch (action)
            {
                case "connect": await ConnectAsync(data.GetProperty("url").GetString()!, data.GetProperty("token").GetString()!, JsonSerializer.Deserialize<CallPreferences>(data.GetProperty("preferences"), NativeCallService.Json) ?? new()); break;
                case "preferences": await PreferencesAsync(JsonSerializer.Deserialize<CallPreferences>(data.GetProperty("preferences"), NativeCallService.Json) ?? new()); break;
                // Mute and deafen flip the current value rather than set one, then recompute
                // whether the microphone sends.
                case "mute": _muted = !_muted; Microphone(); break;
                case "deafen": _deafened = !_deafened; Microphone(); break;
                case "ptt": Microphone(); break;
                case "releasePtt": _pttDown = false; Microphone(); break;
                case "camera": if (_camera == null) await StartVideoAsync(false, owner); else await StopVideoAsync(false); break;
                case "share": if (_share == null) await StartVideoAsync(true, owner); else await StopVideoAsync(true); break;
                case "devices": await DevicesAsync(); break;
                case "volumes":
                    _audio?.SetVolumes(
                        data.GetProperty("input").GetInt32(),
                        data.GetProperty("output").GetInt32());
                    break;
            }
            // Every successful command ends with a full state snapshot.
            if (!_disposed) State();
        }
        catch (OperationCanceledException) when (_stop.IsCancellationRequested) { }
        catch (Exception exception)
        {
            // Only a failed connect is reported as fatal, and it is rethrown so the caller also
            // sees the failure.
            if (!_disposed) { Error(exception.Message, action == "connect"); State(); }
            if (action == "connect") throw;
        }
        finally { _commands.Release(); }
    }

    internal async Task ConnectAsync(string url, string token, CallPreferences preferences)
    {
        // Preferences are normalized and the connecting state is published before the long await.
        _preferences = preferences; _preferences.Normalize(); _connection = "connecting"; State();
        FfiEvent result = await NativeRtc.SendAsync(new FfiRequest { Connect = new ConnectRequest
        {
            Url = url, Token = token, Options = new RoomOptions { AutoSubscribe = true, AdaptiveStream = false, Dynacast = true, ConnectTimeoutMs = 10000, JoinRetries = 1 }
        } }, _stop.Token);
        // Leaving during the connect means the result is released and nothing is recorded.
        if (_disposed || _leaving) { NativeRtc.ReleaseOwned(result); return; }
        // Check throws when the connect reported an error, which reaches the catch in ExecuteAsync
        // as a fatal error.
        NativeRtc.Check(result.Connect.Error);
        ConnectCallback.Types.Result joined = result.Connect.Result;
        _room = joined.Room.Handle.Id;
        _local = joined.LocalParticipant.Handle.Id;
        _identity = joined.LocalParticipant.Info.Identity;
        // The local participant is stored under its identity and marked local; State later reads
        // its speaking flag by _identity.
        _people[_identity] = new(joined.LocalParticipant, true);
        foreach (var participant in joined.Participants)
        {
            Person person = new(participant.Participant);
            _people[person.Id] = person;
            foreach (OwnedTrackPublication published in participant.Publications) AddPublication(person.Id, published);
        }

        // Sent only after the people and publications from the join result are recorded.
        NativeRtc.Send(new FfiRequest { ReadyForRoomEvent = new ReadyForRoomEventRequest { RoomHandle = _room } });
        _audio = new NativeCallAudio();
        // Audio errors can arrive off the UI context, so they are posted back before being
        // reported.
        _audio.Error += message => Post(() => Error(message));
        _microphone = NativeRtc.Send(new FfiRequest { CreateAudioTrack = new CreateAudioTrackRequest { Name = "Microphone", SourceHandle = _audio.Source } }).CreateAudioTrack.Track.Handle.Id;
        // Applies the current mute and push-to-talk state to the new track before it is published.
        Microphone();
        // A device failure does not fail the call: the microphone is muted and the error shown
        // instead.
        if (_captureDevices) try { _audio.Configure(preferences, null); } catch (Exception exception) { _muted = true; Microphone(); Error(exception.Message); }
        OwnedTrackPublication publication = await PublishAsync(_microphone, TrackSource.SourceMicrophone);
        // Leaving during the publish means the new publication handle is dropped and nothing is
        // recorded.
        if (_disposed || _leaving) { NativeRtc.Drop(publication.Handle.Id); return; }
        AddPublication(_identity, publication);
        _connection = "connected";
        Microphone(); State();
        // The device list is refreshed without awaiting it, outside the connect's result.
        if (_captureDevices) _ = DevicesAsync();
    }

    /// <summary>
    /// Publishes a created track with fixed settings: screen share is capped at 3,000,000 bit/s and
    /// 15 fps, camera at 1,500,000 bit/s and 24 fps, audio at 64,000 bit/s, and Check throws on a
    /// publish error.
    /// </summary>
    private async Task<OwnedTrackPublication> PublishAsync(ulong track, TrackSource source)
    {
        TrackPublishOptions options = new()
        {
            Source = source, Dtx = true, Red = true, Simulcast = false, VideoCodec = VideoCodec.Vp8,
            AudioEncoding = new AudioEncoding { MaxBitrate = 64_000 },
            VideoEncoding = new VideoEncoding { MaxBitrate = source == TrackSource.SourceScreenshare ? 3_000_000UL : 1_500_000UL, MaxFramerate = source == TrackSource.SourceScreenshare ? 15 : 24 },
        };
        FfiEvent result = await NativeRtc.SendAsync(new FfiRequest { PublishTrack = new() { LocalParticipantHandle = _local, TrackHandle = track, Options = options } }, _stop.Token);
        NativeRtc.Check(result.PublishTrack.Error);
        return result.PublishTrack.Publication;
    }

    /// <summary>
    /// Keeps one handle per track sid: an entry with the same sid is removed and its handle dropped
    /// before the new one is stored.
    /// </summary>
    private void AddPublication(string person, OwnedTrackPublication publication)
    {
        if (_publications.Remove(publication.Info.Sid, out Publication? old)) NativeRtc.Drop(old.Handle);
        _publications[publication.Info.Sid] = new(person, publication);
    }

    /// <summary>
    /// Sends only when not muted, not deafened, not leaving, and either push-to-talk is off or the
    /// key is held; for example, push-to-talk on with the key up gives false, and pressing it gives
    /// true.
    /// </summary>
    private void Microphone()
    {
        bool sending = !_muted && !_deafened && (!_preferences.PushToTalk || _pttDown) && !_leaving;
        if (_audio != null)
        {
            _audio.Transmitting = sending;
            _audio.Deafened = _deafened;
        }
        // The native mute is only touched once the microphone track exists.
        if (_microphone != 0) NativeRtc.Send(new FfiRequest { LocalTrackMute = new() { TrackHandle = _microphone, Mute = !sending } });
    }

    private async Task PreferencesAsync(CallPreferences preferences)
    {
        preferences.Normalize();
        // The previous preferences are kept so Configure can compare against them and the camera
        // device change can be detected.
        CallPreferences previous = _preferences;
        _preferences = preferences;
        if (_captureDevices) _audio?.Configure(preferences, previous);
        Microphone();
        // A changed camera device restarts the camera; an owner of 0 is passed because only screen
        // picking uses the owner.
        if (_camera != null && previous.CameraDevice != preferences.CameraDevice) { await StopVideoAsync(false); await StartVideoAsync(false, 0); }
    }

    private async Task StartVideoAsync(bool screen, nint owner)
    {
        // Starting video is a silent no-op when not connected or while leaving.
        if (_room == 0 || _leaving) return;
        NativeVideoCapture capture = new();
        LocalVideo? video = null;
        ulong source = 0, track = 0;
        OwnedTrackPublication? publication = null;
        try
        {
            if (screen)
            {
                // A cancelled screen pick disposes the capture and returns without an error.
                if (!await capture.PickScreenAsync(owner)) { capture.Dispose(); return; }
            }
            else await capture.StartCameraAsync(_preferences.CameraDevice);
            // Checked after each await so that leaving during capture start or publish goes
            // through the cleanup in the catch.
            _stop.Token.ThrowIfCancellationRequested();
            source = NativeRtc.Send(new FfiRequest { NewVideoSource = new NewVideoSourceRequest
            {
                Type = VideoSourceType.VideoSourceNative, IsScreencast = screen,
                Resolution = new VideoSourceResolution { Width = screen ? 1920u : 1280u, Height = screen ? 1080u : 720u },
            } }).NewVideoSource.Source.Handle.Id;
            track = NativeRtc.Send(new FfiRequest { CreateVideoTrack = new() { Name = screen ? "Screen" : "Camera", SourceHandle = source } }).CreateVideoTrack.Track.Handle.Id;
            publication = await PublishAsync(track, screen ? TrackSource.SourceScreenshare : TrackSource.SourceCamera);
            _stop.Token.ThrowIfCancellationRequested();
            string key = screen ? "local-screen" : "local-camera";
            // From here the LocalVideo owns the capture, source and track; before this, the catch
            // releases them one by one.
            video = new(capture, source, track, publication.Info.Sid, key);
            // The handlers below capture this exact instance, so a capture from an older start
            // only ever affects its own video.
            LocalVideo active = video;
            if (screen) _share = video; else _camera = video;
            AddPublication(_identity, publication);
            VideoAdded?.Invoke(key, capture.Name, true, screen);
            capture.Frame += (bytes, width, height) =>
            {
                // Frames are sent to the native source and shown locally only when Send accepted
                // them and rendering is on; errors are posted because this handler runs on the
                // capture's thread.
                try { if (active.Send(bytes, width, height) && RenderVideo) VideoFrame?.Invoke(key, bytes, width, height, 0); }
                catch (Exception exception) { Post(() => Error(exception.Message)); }
            };
            // A capture that closes or fails on its own stops through StopClosedVideoAsync, which
            // takes the command lock first and stops only this video, not a newer one.
            capture.Closed += () => { Post(() => _ = StopClosedVideoAsync(screen, active)); };
            capture.Error += message => Post(() => { Error(message); _ = StopClosedVideoAsync(screen, active); });
            State();
        }
        catch
        {
            // A failure after the LocalVideo exists releases everything through its Dispose;
            // earlier failures release the pieces directly.
            if (video != null) video.Dispose();
            else
            {
                capture.Dispose();
                NativeRtc.Drop(track);
                NativeRtc.Drop(source);
            }
            if (publication != null) NativeRtc.Drop(publication.Handle.Id);
            throw;
        }
    }

    /// <summary>
    /// Takes the command lock, then stops the video only if the field still holds this instance, so
    /// an old capture closing after a restart does not stop the new one.
    /// </summary>
    private async Task StopClosedVideoAsync(bool screen, LocalVideo video)
    {
        try
        {
            await _commands.WaitAsync(_stop.Token);
            try { if ((screen ? _share : _camera) == video) { await StopVideoAsync(screen); State(); } }
            finally { _commands.Release(); }
        }
        catch (OperationCanceledException) { }
        catch (Exception exception) { if (!_disposed) Error(exception.Message); }
    }

    private async Task StopVideoAsync(bool screen)
    {
        // The field is cleared before the awaited unpublish, so the video counts as off even if
        // that call fails.
        LocalVideo? video = screen ? _share : _camera;
        if (video == null) return;
        if (screen) _share = null; else _camera = null;
        video.Dispose();
        VideoRemoved?.Invoke(video.Key);
        if (_publications.Remove(video.Sid, out Publication? publication)) NativeRtc.Drop(publication.Handle);
        // Unpublishing is skipped while leaving or without a local participant, since Dispose
        // releases the room instead.
        if (_local != 0 && !_leaving)
        {
            FfiEvent result = await NativeRtc.SendAsync(new FfiRequest { UnpublishTrack = new() { LocalParticipantHandle = _local, TrackSid = video.Sid, StopOnUnpublish = true } }, _stop.Token);
            NativeRtc.Check(result.UnpublishTrack.Error);
        }
    }

    /// <summary>
    /// Returns true for messages it consumed; room events for another room, and frames for unknown
    /// streams, return false untouched.
    /// </summary>
    private bool Receive(FfiEvent message)
    {
        if (_disposed) return false;
        if (message.RoomEvent is { } evt && evt.RoomHandle == _room)
        {
            _ui.Post(_ =>
            {
                // If the engine was disposed before the posted callback ran, the event's owned
                // data is released instead of applied.
                if (_disposed) { NativeRtc.ReleaseOwned(evt); return; }
                try { RoomEvent(evt); }
                catch (Exception exception) { Error(exception.Message); }
            }, null);
            return true;
        }
        if (message.AudioStreamEvent is { } audio && _streams.ContainsKey(audio.StreamHandle))
        {
            try
            {
                if (audio.FrameReceived is { } frame)
                    _audio?.Receive(audio.StreamHandle, frame.Frame.Info);
            }
            finally
            {
                // Audio payloads are released in every case, including when _audio is null or
                // Receive throws.
                NativeRtc.ReleaseOwned(audio);
            }
            return true;
        }
        if (message.VideoStreamEvent is { } video && _streams.TryGetValue(video.StreamHandle, out Remote? remote))
        {
            try
            {
                if (RenderVideo && !remote.Muted && video.FrameReceived is { } frame)
                {
                    VideoBufferInfo info = frame.Buffer.Info;
                    // Checked casts throw on sizes that do not fit an int, and the finally still
                    // releases the frame.
                    int width = checked((int)info.Width), height = checked((int)info.Height);
                    byte[] bytes = new byte[checked(width * height * 4)];
                    int stride = info.HasStride ? (int)info.Stride : width * 4;
                    // Copies row by row into a tightly packed BGRA array; for example, width 1280
                    // with stride 5184 copies 5120 bytes per row from offset row times 5184.
                    for (int row = 0; row < height; row++) Marshal.Copy((nint)info.DataPtr + row * stride, bytes, row * width * 4, width * 4);
                    // The rotation enum value is multiplied by 90, so a value of 2 gives 180.
                    VideoFrame?.Invoke(remote.Sid, bytes, width, height, (int)frame.Rotation * 90);
                }
            }
            finally
            {
                NativeRtc.ReleaseOwned(video);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Applies one room event to the local model on the UI context, then emits a snapshot.
    /// </summary>
    private void RoomEvent(RoomEvent evt)
    {
        switch (evt.MessageCase)
        {
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.ParticipantConnected:
                Person joined = new(evt.ParticipantConnected.Info);
                _people[joined.Id] = joined;
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.ParticipantDisconnected:
                string left = evt.ParticipantDisconnected.ParticipantIdentity;
                // A departing participant loses its streams, publications and person handle, in
                // that order.
                foreach (Remote remote in _streams.Values.Where(t => t.Person == left).ToArray()) RemoveRemote(remote.Sid);
                foreach (Publication publication in _publications.Values.Where(p => p.Person == left).ToArray()) { _publications.Remove(publication.Sid); NativeRtc.Drop(publication.Handle); }
                if (_people.Remove(left, out Person? gone)) NativeRtc.Drop(gone.Handle);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackPublished:
                AddPublication(evt.TrackPublished.ParticipantIdentity, evt.TrackPublished.Publication);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackSubscribed:
                Subscribe(evt.TrackSubscribed);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackUnsubscribed:
                RemoveRemote(evt.TrackUnsubscribed.TrackSid);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackUnpublished:
                RemoveRemote(evt.TrackUnpublished.PublicationSid);
                if (_publications.Remove(evt.TrackUnpublished.PublicationSid, out Publication? unpublished)) NativeRtc.Drop(unpublished.Handle);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackMuted:
                SetRemoteMute(evt.TrackMuted.TrackSid, true);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackUnmuted:
                SetRemoteMute(evt.TrackUnmuted.TrackSid, false);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.ActiveSpeakersChanged:
                foreach (Person person in _people.Values) person.Speaking = evt.ActiveSpeakersChanged.ParticipantIdentities.Contains(person.Id);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.ParticipantNameChanged:
                if (_people.TryGetValue(evt.ParticipantNameChanged.ParticipantIdentity, out Person? named)) named.Name = evt.ParticipantNameChanged.Name;
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.ConnectionStateChanged:
                // Any state other than connected is reported as reconnecting.
                _connection = evt.ConnectionStateChanged.State == SelvaTo.Proto.ConnectionState.ConnConnected ? "connected" : "reconnecting";
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.Disconnected:
                _connection = "disconnected";
                // A disconnect reports the call as ended only when it was not caused by leaving.
                if (!_leaving) Emit(new { type = "ended" });
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.TrackSubscriptionFailed:
                Error(evt.TrackSubscriptionFailed.Error);
                break;
            case SelvaTo.Proto.RoomEvent.MessageOneofCase.LocalTrackRepublished:
                LocalTrackRepublished republished = evt.LocalTrackRepublished;
                // Re-keys the publication under its new sid and updates local video sids, so a
                // later stop unpublishes the current sid.
                if (_publications.Remove(republished.PreviousSid, out Publication? local))
                {
                    local.Sid = republished.Info.Sid;
                    _publications[local.Sid] = local;
                }
                if (_camera?.Sid == republished.PreviousSid) _camera.Sid = republished.Info.Sid;
                if (_share?.Sid == republished.PreviousSid) _share.Sid = republished.Info.Sid;
                break;
            default:
                // Event types not handled here have their owned data released.
                NativeRtc.ReleaseOwned(evt);
                break;
        }
        if (!_disposed) State();
    }

    private void Subscribe(TrackSubscribed subscribed)
    {
        OwnedTrack track = subscribed.Track;
        // Clears any stream already held for this sid, so a repeated subscribe does not leak the
        // old stream.
        RemoveRemote(track.Info.Sid);
        // Video streams deliver BGRA with normalized stride and a one-frame queue; audio streams
        // are 48,000 Hz mono in 10 ms frames with a ten-frame queue.
        ulong stream = track.Info.Kind == TrackKind.KindVideo
            ? NativeRtc.Send(new FfiRequest { NewVideoStream = new NewVideoStreamRequest { TrackHandle = track.Handle.Id, Type = VideoStreamType.VideoStreamNative, Format = VideoBufferType.Bgra, NormalizeStride = true, QueueSizeFrames = 1 } }).NewVideoStream.Stream.Handle.Id
            : NativeRtc.Send(new FfiRequest { NewAudioStream = new NewAudioStreamRequest { TrackHandle = track.Handle.Id, Type = AudioStreamType.AudioStreamNative, SampleRate = 48_000, NumChannels = 1, FrameSizeMs = 10, QueueSizeFrames = 10 } }).NewAudioStream.Stream.Handle.Id;
        Remote remote = new(subscribed.ParticipantIdentity, track, stream);
        // Receive ignores frames for this stream until it is registered here.
        _streams[stream] = remote;
        if (remote.Video)
        {
            // A muted video gets no tile until a TrackUnmuted event shows it.
            if (!remote.Muted) ShowVideo(remote);
        }
        else _audio?.AddRemote(stream);
    }

    private void ShowVideo(Remote remote)
    {
        bool share = _publications.TryGetValue(remote.Sid, out Publication? publication)
            && publication.Source == TrackSource.SourceScreenshare;
        // Uses the participant's display name, falling back to the raw identity when the person is
        // unknown.
        VideoAdded?.Invoke(remote.Sid, _people.TryGetValue(remote.Person, out Person? person) ? person.Name : remote.Person, false, share);
    }

    private void SetRemoteMute(string sid, bool muted)
    {
        // The publication flag feeds the participant muted values in State; the stream flag
        // controls video tiles.
        if (_publications.TryGetValue(sid, out Publication? publication)) publication.Muted = muted;
        foreach (Remote remote in _streams.Values.Where(t => t.Sid == sid))
        {
            remote.Muted = muted;
            if (remote.Video)
            {
                if (muted) VideoRemoved?.Invoke(sid);
                else ShowVideo(remote);
            }
        }
    }

    private void RemoveRemote(string sid)
    {
        // The matches are copied first because entries are removed inside the loop, and more than
        // one stream may share a sid.
        foreach (Remote remote in _streams.Values.Where(t => t.Sid == sid).ToArray())
        {
            _streams.TryRemove(remote.Stream, out _);
            _audio?.RemoveRemote(remote.Stream);
            if (remote.Video) VideoRemoved?.Invoke(sid);
            NativeRtc.Drop(remote.Stream);
            NativeRtc.Drop(remote.Handle);
        }
    }

    private void State()
    {
        if (_disposed) return;
        // Reports the whole call state at once; videoCount adds unmuted remote videos to the local
        // camera and share, so two such remote videos with the camera on give 3.
        Emit(new {
            type = "state", connection = _connection, muted = _muted, deafened = _deafened,
            pushToTalk = _preferences.PushToTalk, transmitting = _audio?.Transmitting ?? false,
            speaking = _people.GetValueOrDefault(_identity)?.Speaking ?? false,
            camera = _camera != null, sharing = _share != null,
            videoCount = _streams.Values.Count(s => s.Video && !s.Muted) + (_camera != null ? 1 : 0) + (_share != null ? 1 : 0),
            participants = _people.Values.Select(p => new
            {
                id = p.Id, name = p.Name, local = p.Local, speaking = p.Speaking,
                muted = p.Local ? !(_audio?.Transmitting ?? false) : !_publications.Values.Any(t => t.Person == p.Id && t.Source == TrackSource.SourceMicrophone && !t.Muted),
            }).ToArray(),
        });
    }

    internal Task LeaveAsync()
    {
        // Repeated calls return at once; leaving is synchronous and the returned task is always
        // complete.
        if (_leaving) return Task.CompletedTask;
        _leaving = true;
        _stop.Cancel();
        // Runs with _leaving already true, so the track is muted while it still exists, before
        // Dispose drops it.
        Microphone();
        Dispose();
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        if (_disposed) return;
        // The flag is set first so posted callbacks and Receive stop working before handles are
        // dropped.
        _disposed = true;
        _leaving = true;
        _stop.Cancel();
        NativeRtc.Event -= Receive;
        _camera?.Dispose(); _share?.Dispose(); _camera = _share = null;
        foreach (Remote remote in _streams.Values) { NativeRtc.Drop(remote.Stream); NativeRtc.Drop(remote.Handle); }
        _streams.Clear();
        _audio?.Dispose();
        NativeRtc.Drop(_microphone); _microphone = 0;
        foreach (Publication publication in _publications.Values) NativeRtc.Drop(publication.Handle);
        _publications.Clear();
        foreach (Person person in _people.Values) NativeRtc.Drop(person.Handle);
        _people.Clear();
        _local = 0;
        // _room is zeroed before the disconnect starts, so room events from it no longer match;
        // the disconnect is not awaited.
        if (_room != 0) { var room = _room; _room = 0; _ = NativeRtc.DisconnectAndDropAsync(room); }
    }

    /// <summary>
    /// A participant in the call; the name falls back to the identity when empty.
    /// </summary>
    private sealed class Person
    {
        internal readonly ulong Handle;
        internal readonly string Id;
        internal string Name;
        internal readonly bool Local;
        internal bool Speaking;
        public Person(OwnedParticipant participant, bool local = false) { Handle = participant.Handle.Id; Id = participant.Info.Identity; Name = string.IsNullOrEmpty(participant.Info.Name) ? participant.Info.Identity : participant.Info.Name; Local = local; }
    }

    /// <summary>
    /// A track publication; Sid stays mutable because a republish assigns a new one.
    /// </summary>
    private sealed class Publication
    {
        internal readonly ulong Handle;
        internal string Sid;
        internal readonly string Person;
        internal readonly TrackSource Source;
        internal bool Muted;
        public Publication(string person, OwnedTrackPublication publication) { Handle = publication.Handle.Id; Sid = publication.Info.Sid; Person = person; Source = publication.Info.Source; Muted = publication.Info.Muted; }
    }

    /// <summary>
    /// A subscribed remote track with its native stream; Muted is volatile because Receive reads it
    /// on the event thread.
    /// </summary>
    private sealed class Remote
    {
        internal readonly string Person, Sid;
        internal readonly ulong Handle, Stream;
        internal readonly bool Video;
        internal volatile bool Muted;
        public Remote(string person, OwnedTrack track, ulong stream) { Person = person; Sid = track.Info.Sid; Handle = track.Handle.Id; Stream = stream; Video = track.Info.Kind == TrackKind.KindVideo; Muted = track.Info.Muted; }
    }

    /// <summary>
    /// A published local camera or screen: Gate makes Send and Dispose exclusive, so no frame is
    /// sent to a source that has been dropped.
    /// </summary>
    private sealed class LocalVideo : IDisposable
    {
        internal readonly object Gate = new();
        internal readonly NativeVideoCapture Capture;
        internal readonly ulong Source, Track;
        internal string Sid;
        internal readonly string Key;
        private bool _disposed;
        public LocalVideo(NativeVideoCapture capture, ulong source, ulong track, string sid, string key) { Capture = capture; Source = source; Track = track; Sid = sid; Key = key; }

        internal bool Send(byte[] bytes, int width, int height)
        {
            lock (Gate)
            {
                if (_disposed) return false;
                // The array stays pinned only for the synchronous send, and its address is passed
                // as the frame buffer.
                GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
                try
                {
                    // The timestamp is the Stopwatch time in microseconds, ticks divided by
                    // frequency times 1,000,000, and the stride is width times 4 bytes.
                    NativeRtc.Send(new FfiRequest { CaptureVideoFrame = new()
                    {
                        SourceHandle = Source, Rotation = VideoRotation._0,
                        TimestampUs = (long)((double)Stopwatch.GetTimestamp() / Stopwatch.Frequency * 1_000_000),
                        Buffer = new() { Type = VideoBufferType.Bgra, Width = (uint)width, Height = (uint)height, Stride = (uint)(width * 4), DataPtr = (ulong)pin.AddrOfPinnedObject() },
                    } });
                }
                finally { pin.Free(); }
                return true;
            }
        }

        /// <summary>
        /// Idempotent; releases the capture, then the track, then the source.
        /// </summary>
        public void Dispose()
        {
            lock (Gate)
            {
                if (_disposed) return;
                _disposed = true;
                Capture.Dispose();
                NativeRtc.Drop(Track);
                NativeRtc.Drop(Source);
            }
        }
    }
}
