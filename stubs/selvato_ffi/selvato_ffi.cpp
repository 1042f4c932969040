// Stand-in for the native media engine selvato_ffi, which this machine lacks: no media. It answers each
// FfiRequest with the FfiResponse of the same case, gives every object it creates a handle of its own,
// and sends async callbacks and room events as FfiEvent bytes from its own thread. The room's other
// members and their tracks come from the media server stand-in (stubs/server) over a WebSocket at the
// connect URL.
#include <chrono>
#include <cstdlib>
#include <cstring>
#include <deque>
#include <map>
#include <mutex>
#include <regex>
#include <set>
#include <sstream>
#include <string>
#include <thread>
#include <vector>
#include <netdb.h>
#include <sys/socket.h>
#include <unistd.h>
#include "ffi.pb.h"

#ifdef _WIN32
#define EXPORT extern "C" __declspec(dllexport)
#else
#define EXPORT extern "C" __attribute__((visibility("default")))
#endif

using namespace livekit::proto;
using google::protobuf::Message;

namespace {
typedef void (*Callback)(const uint8_t* data, size_t length);
enum Kind { Response, Room, Participant, AudioSource, VideoSource, Track, Publication, Stream, Apm };
struct Object { Kind kind; std::string bytes; bool muted = false, shared = false; uint64_t source = 0, frames = 0; std::string name, sid; TrackKind media = KIND_UNKNOWN; uint64_t room = 0; };
// An audio source published by a room's local participant, and whether the room hears it speak.
struct Voice { uint64_t room; std::string identity; bool speaking = false; std::chrono::steady_clock::time_point heard; };
// A room's socket to the media server, and the other members' tracks (sid to muted) as last told.
struct Link { int socket; std::string identity; std::map<std::string, std::map<std::string, bool>> others; };

std::mutex lock;
std::deque<std::string> events;
bool delivering = false;
std::map<uint64_t, Object> handles;
std::map<uint64_t, std::vector<FfiEvent>> held;  // room events kept until ReadyForRoomEvent
std::set<uint64_t> ready;
std::set<std::string> published;
std::map<uint64_t, std::pair<uint64_t, std::string>> locals;  // local participant: its room and identity
std::map<uint64_t, Voice> voices;  // by audio source
std::map<uint64_t, Link> links;
uint64_t last = 0, sids = 0;
Callback callback;

uint64_t Own(FfiOwnedHandle* handle, Kind kind) {
  handles[++last] = Object{kind};
  handle->set_id(last);
  return last;
}

Object* Find(uint64_t handle, Kind kind) {
  auto found = handles.find(handle);
  return found != handles.end() && found->second.kind == kind ? &found->second : nullptr;
}

void Deliver();

// Events go out in order, from one thread at a time that ends when the queue is empty: Mono counts a
// thread that has called into it as its own until the thread ends, and its exit waits for each such
// thread to reach managed code, which a thread waiting here for the next event never does.
void Emit(const FfiEvent& event) {
  events.push_back(event.SerializeAsString());
  if (!delivering) std::thread(Deliver).detach();
  delivering = true;
}

void EmitRoom(uint64_t room, const FfiEvent& event) {
  if (ready.count(room)) Emit(event);
  else held[room].push_back(event);
}

// A voice speaks from its first loud frame until none came for 300 ms; each change is the room's
// ActiveSpeakersChanged with the voices that speak in it.
void Speak(Voice& voice, bool speaking) {
  if (voice.speaking == speaking) return;
  voice.speaking = speaking;
  FfiEvent changed;
  changed.mutable_room_event()->set_room_handle(voice.room);
  auto* speakers = changed.mutable_room_event()->mutable_active_speakers_changed();
  for (const auto& other : voices) if (other.second.room == voice.room && other.second.speaking) speakers->add_participant_identities(other.second.identity);
  EmitRoom(voice.room, changed);
}

// A claim of the token's JSON payload (base64url between the first two dots), string or number.
std::string Claim(const std::string& token, const std::string& name) {
  size_t start = token.find('.') + 1, end = token.find('.', start);
  if (start == 0 || end == std::string::npos) return "";
  std::string json;
  int value = 0, bits = 0;
  for (char c : token.substr(start, end - start)) {
    const char* alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_";
    const char* at = strchr(alphabet, c);
    if (!at || !c) return "";
    value = (value << 6) | int(at - alphabet);
    if ((bits += 6) >= 8) json += char((value >> (bits -= 8)) & 0xFF);
  }
  std::smatch match;
  return std::regex_search(json, match, std::regex("\"" + name + "\"\\s*:\\s*\"?([^\",}]*)")) ? match[1].str() : "";
}

bool Exact(int socket, void* data, size_t length) {
  for (ssize_t got = 0, n; got < ssize_t(length); got += n)
    if ((n = recv(socket, static_cast<char*>(data) + got, length - got, 0)) <= 0) return false;
  return true;
}

// The next text message from the server (its frames are unmasked and whole); false once it closes.
bool Read(int socket, std::string& text) {
  for (unsigned char head[2]; Exact(socket, head, 2);) {
    uint64_t length = head[1] & 0x7F;
    unsigned char wide[8];
    int bytes = length == 126 ? 2 : length == 127 ? 8 : 0;
    if (!Exact(socket, wide, bytes)) return false;
    if (bytes) length = 0;
    for (int i = 0; i < bytes; i++) length = length << 8 | wide[i];
    text.assign(length, '\0');
    if (!Exact(socket, &text[0], length) || (head[0] & 0x0F) == 8) return false;
    if ((head[0] & 0x0F) == 1) return true;
  }
  return false;
}

// A text message to the server; a client masks its frames, and a zero mask leaves the text as it is.
void Tell(uint64_t room, const std::string& text) {
  auto link = links.find(room);
  if (link == links.end()) return;
  std::string frame = "\x81";
  if (text.size() < 126) frame += char(0x80 | text.size());
  else frame += {char(0xFE), char(text.size() >> 8), char(text.size() & 0xFF)};
  frame += std::string(4, '\0') + text;
  send(link->second.socket, frame.data(), frame.size(), MSG_NOSIGNAL);
}

// The WebSocket at ws://host:port/path with the token, and the room's first state read from it:
// the socket, -1 when nothing answers there, -2 when the server refuses the token.
int Open(const std::string& url, const std::string& token, std::string& state) {
  std::smatch part;
  addrinfo* address = nullptr;
  if (!std::regex_match(url, part, std::regex("ws://(([^:/]+):?([0-9]*))(/[^?]*)?.*")) ||
      getaddrinfo(part[2].str().c_str(), part[3].length() ? part[3].str().c_str() : "80", nullptr, &address)) return -1;
  int server = socket(address->ai_family, SOCK_STREAM, 0);
  bool reached = connect(server, address->ai_addr, address->ai_addrlen) == 0;
  freeaddrinfo(address);
  std::string ask = "GET " + (part[4].length() ? part[4].str() : "/") + "?access_token=" + token + " HTTP/1.1\r\nHost: " + part[1].str() +
      "\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\nSec-WebSocket-Version: 13\r\n\r\n";
  std::string reply;
  char c;
  if (reached) send(server, ask.data(), ask.size(), MSG_NOSIGNAL);
  while (reached && reply.find("\r\n\r\n") == std::string::npos && Exact(server, &c, 1)) reply += c;
  if (reached && reply.rfind("HTTP/1.1 101", 0) == 0 && Read(server, state)) return server;
  close(server);
  return reached ? -2 : -1;
}

// The room as the server tells it: a line per member, "identity\tname", then "\tsid\tkind\tsource\tmuted"
// for each of its tracks. Changes among the others become room events; at connect, the members
// already there go into the result and their subscriptions follow as events.
void Update(uint64_t room, const std::string& state, ConnectCallback::Result* result = nullptr) {
  Link& link = links[room];
  auto raise = [&](auto fill) {
    FfiEvent event;
    event.mutable_room_event()->set_room_handle(room);
    fill(event.mutable_room_event());
    EmitRoom(room, event);
  };
  std::map<std::string, std::map<std::string, bool>> now;
  std::istringstream lines(state);
  for (std::string line; std::getline(lines, line);) {
    std::vector<std::string> f;
    std::istringstream fields(line);
    for (std::string field; std::getline(fields, field, '\t');) f.push_back(field);
    if (f.size() < 2 || f[0] == link.identity) continue;
    const std::string& who = f[0];
    auto& tracks = now[who];
    auto known = link.others.find(who);
    ConnectCallback::ParticipantWithTracks* present = result && known == link.others.end() ? result->add_participants() : nullptr;
    auto named = [&](OwnedParticipant* participant) {
      Own(participant->mutable_handle(), Participant);
      participant->mutable_info()->set_identity(who);
      participant->mutable_info()->set_name(f[1]);
    };
    if (present) named(present->mutable_participant());
    else if (known == link.others.end()) raise([&](RoomEvent* event) { named(event->mutable_participant_connected()->mutable_info()); });
    for (size_t i = 2; i + 3 < f.size(); i += 4) {
      const std::string& sid = f[i];
      bool muted = tracks[sid] = f[i + 3] == "1";
      if (known != link.others.end() && known->second.count(sid)) {
        if (known->second[sid] != muted) raise([&](RoomEvent* event) {
          if (muted) event->mutable_track_muted()->set_track_sid(sid);
          else event->mutable_track_unmuted()->set_track_sid(sid);
        });
        continue;
      }
      auto published = [&](OwnedTrackPublication* publication) {
        TrackSource source = SOURCE_UNKNOWN;
        TrackSource_Parse(f[i + 2], &source);
        Own(publication->mutable_handle(), Publication);
        publication->mutable_info()->set_sid(sid);
        publication->mutable_info()->set_source(source);
        publication->mutable_info()->set_muted(muted);
      };
      if (present) published(present->add_publications());
      else raise([&](RoomEvent* event) {
        event->mutable_track_published()->set_participant_identity(who);
        published(event->mutable_track_published()->mutable_publication());
      });
      raise([&](RoomEvent* event) {
        TrackKind kind = KIND_UNKNOWN;
        TrackKind_Parse(f[i + 1], &kind);
        auto* track = event->mutable_track_subscribed()->mutable_track();
        event->mutable_track_subscribed()->set_participant_identity(who);
        Own(track->mutable_handle(), Track);
        track->mutable_info()->set_sid(sid);
        track->mutable_info()->set_kind(kind);
        track->mutable_info()->set_muted(muted);
      });
    }
    if (known != link.others.end())
      for (const auto& track : known->second)
        if (!tracks.count(track.first)) {
          raise([&](RoomEvent* event) { event->mutable_track_unsubscribed()->set_participant_identity(who); event->mutable_track_unsubscribed()->set_track_sid(track.first); });
          raise([&](RoomEvent* event) { event->mutable_track_unpublished()->set_participant_identity(who); event->mutable_track_unpublished()->set_publication_sid(track.first); });
        }
  }
  for (const auto& other : link.others)
    if (!now.count(other.first)) raise([&](RoomEvent* event) { event->mutable_participant_disconnected()->set_participant_identity(other.first); });
  link.others = std::move(now);
}

// Reads the room's changes until the server or a Disconnect closes the socket.
void Listen(uint64_t room, int socket) {
  for (std::string state; Read(socket, state);) {
    std::lock_guard<std::mutex> hold(lock);
    if (links.count(room)) Update(room, state);
  }
  std::lock_guard<std::mutex> hold(lock);
  links.erase(room);
  close(socket);
}

uint64_t RoomOf(uint64_t participant) {
  auto local = locals.find(participant);
  return local == locals.end() ? 0 : local->second.first;
}

void Answer(const FfiRequest& request, FfiResponse& response) {
  // The reply has the request's case, and an async reply carries the request's request_async_id.
  const auto* field = request.GetReflection()->GetOneofFieldDescriptor(request, FfiRequest::descriptor()->oneof_decl(0));
  const Message& body = request.GetReflection()->GetMessage(request, field);
  const auto* asked = body.GetDescriptor()->FindFieldByName("request_async_id");
  uint64_t id = asked ? body.GetReflection()->GetUInt64(body, asked) : 0;
  if (const auto* out = FfiResponse::descriptor()->FindFieldByName(field->name())) {
    Message* reply = response.GetReflection()->MutableMessage(&response, out);
    if (const auto* async = reply->GetDescriptor()->FindFieldByName("async_id")) reply->GetReflection()->SetUInt64(reply, async, id);
  }
  FfiEvent event;
  switch (request.message_case()) {
    case FfiRequest::kConnect: {
      const auto& in = request.connect();
      auto* done = event.mutable_connect();
      done->set_async_id(id);
      std::string identity = Claim(in.token(), "sub"), name = Claim(in.token(), "name"), state;
      int server = -1;
      if (in.url().rfind("ws://", 0) != 0 && in.url().rfind("wss://", 0) != 0) done->set_error("Invalid server URL: " + in.url());
      // With no media server at the URL the room holds this participant alone.
      else if (identity.empty() || (server = Open(in.url(), in.token(), state)) == -2) done->set_error("The media token was rejected.");
      else {
        auto* result = done->mutable_result();
        uint64_t room = Own(result->mutable_room()->mutable_handle(), Room);
        auto* local = result->mutable_local_participant();
        locals[Own(local->mutable_handle(), Participant)] = {room, identity};
        local->mutable_info()->set_identity(identity);
        local->mutable_info()->set_name(name.empty() ? identity : name);
        FfiEvent connected;
        connected.mutable_room_event()->set_room_handle(room);
        connected.mutable_room_event()->mutable_connection_state_changed()->set_state(CONN_CONNECTED);
        held[room].push_back(connected);
        if (server >= 0) {
          links[room] = Link{server, identity};
          Update(room, state, result);
          std::thread(Listen, room, server).detach();
        }
      }
      Emit(event);
      break;
    }
    case FfiRequest::kReadyForRoomEvent: {
      uint64_t room = request.ready_for_room_event().room_handle();
      if (!Find(room, Room)) break;
      ready.insert(room);
      for (const auto& held_event : held[room]) Emit(held_event);
      held.erase(room);
      break;
    }
    case FfiRequest::kDisconnect: {
      uint64_t room = request.disconnect().room_handle();
      event.mutable_disconnect()->set_async_id(id);
      Emit(event);
      if (links.count(room)) shutdown(links[room].socket, SHUT_RDWR);
      links.erase(room);
      if (!Find(room, Room)) break;
      FfiEvent disconnected;
      disconnected.mutable_room_event()->set_room_handle(room);
      disconnected.mutable_room_event()->mutable_disconnected();
      EmitRoom(room, disconnected);
      break;
    }
    case FfiRequest::kNewAudioSource:
      Own(response.mutable_new_audio_source()->mutable_source()->mutable_handle(), AudioSource);
      break;
    case FfiRequest::kNewVideoSource:
      Own(response.mutable_new_video_source()->mutable_source()->mutable_handle(), VideoSource);
      break;
    case FfiRequest::kCreateAudioTrack:
    case FfiRequest::kCreateVideoTrack: {
      bool video = request.has_create_video_track();
      uint64_t source = video ? request.create_video_track().source_handle() : request.create_audio_track().source_handle();
      if (!Find(source, video ? VideoSource : AudioSource)) break;
      auto* track = video ? response.mutable_create_video_track()->mutable_track() : response.mutable_create_audio_track()->mutable_track();
      handles[Own(track->mutable_handle(), Track)].source = source;
      track->mutable_info()->set_kind(video ? KIND_VIDEO : KIND_AUDIO);
      handles[last].name = video ? request.create_video_track().name() : request.create_audio_track().name();
      handles[last].media = track->info().kind();
      break;
    }
    case FfiRequest::kLocalTrackMute:
      if (Object* track = Find(request.local_track_mute().track_handle(), Track)) {
        if (!track->sid.empty() && track->muted != request.local_track_mute().mute()) Tell(track->room, "mute\t" + track->sid + "\t" + (request.local_track_mute().mute() ? "1" : "0"));
        track->muted = request.local_track_mute().mute();
      }
      break;
    case FfiRequest::kPublishTrack: {
      const auto& in = request.publish_track();
      auto* done = event.mutable_publish_track();
      done->set_async_id(id);
      Object* track = Find(in.track_handle(), Track);
      if (!Find(in.local_participant_handle(), Participant) || !track) done->set_error("Unknown participant or track handle.");
      else {
        auto* publication = done->mutable_publication();
        Own(publication->mutable_handle(), Publication);
        std::string sid = "TR_" + std::to_string(getpid()) + "_" + std::to_string(++sids);  // unique among the room's engines
        published.insert(sid);
        publication->mutable_info()->set_sid(sid);
        publication->mutable_info()->set_source(in.options().source());
        publication->mutable_info()->set_muted(track->muted);
        auto local = locals.find(in.local_participant_handle());
        if (local != locals.end() && Find(track->source, AudioSource)) voices[track->source] = Voice{local->second.first, local->second.second};
        if (Object* source = Find(track->source, VideoSource)) source->shared = in.options().source() == SOURCE_SCREENSHARE;
        track->sid = sid;
        track->room = RoomOf(in.local_participant_handle());
        Tell(track->room, "publish\t" + sid + "\t" + TrackKind_Name(track->media) + "\t" + TrackSource_Name(in.options().source()) + "\t" + (track->muted ? "1" : "0") + "\t" + track->name);
      }
      Emit(event);
      break;
    }
    case FfiRequest::kUnpublishTrack: {
      const auto& in = request.unpublish_track();
      auto* done = event.mutable_unpublish_track();
      done->set_async_id(id);
      if (!Find(in.local_participant_handle(), Participant) || !published.erase(in.track_sid())) done->set_error("Unknown participant or track sid.");
      else Tell(RoomOf(in.local_participant_handle()), "unpublish\t" + in.track_sid());
      Emit(event);
      break;
    }
    case FfiRequest::kCaptureAudioFrame: {
      const auto& in = request.capture_audio_frame();
      event.mutable_capture_audio_frame()->set_async_id(id);
      if (!Find(in.source_handle(), AudioSource)) event.mutable_capture_audio_frame()->set_error("Unknown audio source handle.");
      else if (voices.count(in.source_handle())) {
        // Loud: a 16-bit sample above 1000 (about -30 dBFS).
        const auto* samples = reinterpret_cast<const int16_t*>(in.buffer().data_ptr());
        bool loud = false;
        for (uint64_t i = 0; i < uint64_t(in.buffer().samples_per_channel()) * in.buffer().num_channels(); i++) loud |= std::abs(samples[i]) > 1000;
        Voice& voice = voices[in.source_handle()];
        if (loud) { voice.heard = std::chrono::steady_clock::now(); Speak(voice, true); }
      }
      Emit(event);
      break;
    }
    case FfiRequest::kNewApm:
      Own(response.mutable_new_apm()->mutable_apm()->mutable_handle(), Apm);
      break;
    case FfiRequest::kApmProcessStream:
      if (!Find(request.apm_process_stream().apm_handle(), Apm)) response.mutable_apm_process_stream()->set_error("Unknown audio processor handle.");
      break;
    case FfiRequest::kNewAudioStream:
      if (Find(request.new_audio_stream().track_handle(), Track)) Own(response.mutable_new_audio_stream()->mutable_stream()->mutable_handle(), Stream);
      break;
    case FfiRequest::kNewVideoStream:
      if (Find(request.new_video_stream().track_handle(), Track)) Own(response.mutable_new_video_stream()->mutable_stream()->mutable_handle(), Stream);
      break;
    case FfiRequest::kCaptureVideoFrame:
      if (Object* source = Find(request.capture_video_frame().source_handle(), VideoSource)) source->frames++;
      break;
    default:  // ApmSetStreamDelay, ApmProcessReverseStream and the rest: the empty reply.
      break;
  }
}

void Deliver() {
  std::unique_lock<std::mutex> hold(lock);
  while (!events.empty()) {
    std::string event = std::move(events.front());
    events.pop_front();
    hold.unlock();
    callback(reinterpret_cast<const uint8_t*>(event.data()), event.size());
    hold.lock();
  }
  delivering = false;
}

// Every 100 ms, a voice with no loud frame for 300 ms falls silent. This thread never calls into the
// app, so Mono does not wait for it at exit.
void Hush() {
  for (;;) {
    std::this_thread::sleep_for(std::chrono::milliseconds(100));
    std::lock_guard<std::mutex> hold(lock);
    for (auto& voice : voices)
      if (voice.second.speaking && std::chrono::steady_clock::now() - voice.second.heard > std::chrono::milliseconds(300)) Speak(voice.second, false);
  }
}
}  // namespace

EXPORT void selvato_ffi_initialize(Callback received, bool, const char*, const char*) {
  static std::once_flag started;
  std::lock_guard<std::mutex> hold(lock);
  callback = received;
  std::call_once(started, [] { std::thread(Hush).detach(); });
}

EXPORT uint64_t selvato_ffi_request(const uint8_t* data, size_t length, const uint8_t** response, size_t* response_length) {
  FfiRequest request;
  *response = nullptr;
  *response_length = 0;
  if (!request.ParseFromArray(data, int(length)) || request.message_case() == FfiRequest::MESSAGE_NOT_SET) return 0;
  FfiResponse reply;
  std::lock_guard<std::mutex> hold(lock);
  Answer(request, reply);
  uint64_t handle = ++last;
  Object& bytes = handles[handle] = Object{Response, reply.SerializeAsString()};
  *response = reinterpret_cast<const uint8_t*>(bytes.bytes.data());
  *response_length = bytes.bytes.size();
  return handle;
}

EXPORT bool selvato_ffi_drop_handle(uint64_t handle) {
  std::lock_guard<std::mutex> hold(lock);
  voices.erase(handle);
  locals.erase(handle);
  return handles.erase(handle) > 0;
}

// For tests: how many handles are alive, how many tracks are muted, and how many frames reached the video
// sources of tracks published as screen shares.
EXPORT uint64_t selvato_ffi_live_handles() {
  std::lock_guard<std::mutex> hold(lock);
  return handles.size();
}

EXPORT uint64_t selvato_ffi_muted_tracks() {
  std::lock_guard<std::mutex> hold(lock);
  uint64_t muted = 0;
  for (const auto& entry : handles) muted += entry.second.kind == Track && entry.second.muted;
  return muted;
}

EXPORT uint64_t selvato_ffi_screen_share_frames() {
  std::lock_guard<std::mutex> hold(lock);
  uint64_t frames = 0;
  for (const auto& entry : handles) frames += entry.second.shared ? entry.second.frames : 0;
  return frames;
}
