// Stand-in for the native media engine selvato_ffi (../../../shared/PLAN.md §3): no media and no network.
// It answers each FfiRequest with the FfiResponse of the same case, gives every object it creates a
// handle of its own, and sends async callbacks and room events as FfiEvent bytes from its own thread.
#include <cstring>
#include <deque>
#include <map>
#include <mutex>
#include <regex>
#include <set>
#include <string>
#include <thread>
#include <vector>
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
struct Object { Kind kind; std::string bytes; bool muted = false; };

std::mutex lock;
std::deque<std::string> events;
bool delivering = false;
std::map<uint64_t, Object> handles;
std::map<uint64_t, std::vector<FfiEvent>> held;  // room events kept until ReadyForRoomEvent
std::set<uint64_t> ready;
std::set<std::string> published;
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
      std::string identity = Claim(in.token(), "sub"), name = Claim(in.token(), "name");
      if (in.url().rfind("ws://", 0) != 0 && in.url().rfind("wss://", 0) != 0) done->set_error("Invalid server URL: " + in.url());
      else if (identity.empty()) done->set_error("The media token was rejected.");
      else {
        auto* result = done->mutable_result();
        uint64_t room = Own(result->mutable_room()->mutable_handle(), Room);
        auto* local = result->mutable_local_participant();
        Own(local->mutable_handle(), Participant);
        local->mutable_info()->set_identity(identity);
        local->mutable_info()->set_name(name.empty() ? identity : name);
        FfiEvent connected;
        connected.mutable_room_event()->set_room_handle(room);
        connected.mutable_room_event()->mutable_connection_state_changed()->set_state(CONN_CONNECTED);
        held[room].push_back(connected);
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
      Own(track->mutable_handle(), Track);
      track->mutable_info()->set_kind(video ? KIND_VIDEO : KIND_AUDIO);
      break;
    }
    case FfiRequest::kLocalTrackMute:
      if (Object* track = Find(request.local_track_mute().track_handle(), Track)) track->muted = request.local_track_mute().mute();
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
        std::string sid = "TR_" + std::to_string(++sids);
        published.insert(sid);
        publication->mutable_info()->set_sid(sid);
        publication->mutable_info()->set_source(in.options().source());
        publication->mutable_info()->set_muted(track->muted);
      }
      Emit(event);
      break;
    }
    case FfiRequest::kUnpublishTrack: {
      const auto& in = request.unpublish_track();
      auto* done = event.mutable_unpublish_track();
      done->set_async_id(id);
      if (!Find(in.local_participant_handle(), Participant) || !published.erase(in.track_sid())) done->set_error("Unknown participant or track sid.");
      Emit(event);
      break;
    }
    case FfiRequest::kCaptureAudioFrame:
      event.mutable_capture_audio_frame()->set_async_id(id);
      if (!Find(request.capture_audio_frame().source_handle(), AudioSource)) event.mutable_capture_audio_frame()->set_error("Unknown audio source handle.");
      Emit(event);
      break;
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
    default:  // CaptureVideoFrame, ApmSetStreamDelay, ApmProcessReverseStream and the rest: the empty reply.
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
}  // namespace

EXPORT void selvato_ffi_initialize(Callback received, bool, const char*, const char*) {
  std::lock_guard<std::mutex> hold(lock);
  callback = received;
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
  return handles.erase(handle) > 0;
}

// For tests: how many handles are alive, and how many tracks are muted.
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
