// Stand-in for Direct3D 11 (d3d11.dll): the two exports NativeVideoCapture calls, mapped to this library
// in SchoolApp.exe.config. There is no renderer: each object handed out is a bare COM object
// (QueryInterface, AddRef, Release) that frees itself, and the reference it holds, at its last Release.
// The screen is captured by the Windows Runtime stand-in (stubs/WinRT) without it.
#include <atomic>
#include <cstdint>
#include <cstring>

#define EXPORT extern "C" __attribute__((visibility("default")))

namespace {
struct Guid { uint32_t a; uint16_t b, c; uint8_t d[8]; };
const Guid unknown = {0x00000000, 0x0000, 0x0000, {0xc0, 0, 0, 0, 0, 0, 0, 0x46}};
const Guid dxgi_device = {0x54ec77fa, 0x1377, 0x44e6, {0x8c, 0x32, 0x88, 0xfd, 0x5f, 0x44, 0xc8, 0x4c}};
const int32_t ok = 0, no_interface = int32_t(0x80004002);

struct Object;
struct Table {
  int32_t (*query)(Object*, const Guid*, void**);
  uint32_t (*add)(Object*);
  uint32_t (*release)(Object*);
};
struct Object {
  const Table* table;
  std::atomic<uint32_t> count;
  const Guid* also;  // the interface it answers besides IUnknown, or none
  Object* held;      // an object it keeps a reference to, or none
};

uint32_t Add(Object* self) { return ++self->count; }

uint32_t Release(Object* self) {
  uint32_t left = --self->count;
  if (left == 0) {
    if (self->held) self->held->table->release(self->held);
    delete self;
  }
  return left;
}

int32_t Query(Object* self, const Guid* id, void** out) {
  if (!memcmp(id, &unknown, sizeof(Guid)) || (self->also && !memcmp(id, self->also, sizeof(Guid)))) {
    Add(self);
    *out = self;
    return ok;
  }
  *out = nullptr;
  return no_interface;
}

const Table table = {Query, Add, Release};

Object* Make(const Guid* also, Object* held) {
  if (held) Add(held);
  return new Object{&table, {1}, also, held};
}
}  // namespace

// The device answers IDXGIDevice itself, as Direct3D's does; the context is a plain object.
EXPORT int32_t D3D11CreateDevice(void*, int32_t, void*, uint32_t, const int32_t*, uint32_t, uint32_t, Object** device, int32_t* level, Object** context) {
  *device = Make(&dxgi_device, nullptr);
  *level = 0xb000;  // D3D_FEATURE_LEVEL_11_0
  *context = Make(nullptr, nullptr);
  return ok;
}

// The Windows Runtime device keeps the DXGI device alive until its own last Release.
EXPORT int32_t CreateDirect3D11DeviceFromDXGIDevice(Object* dxgi, Object** device) {
  *device = Make(nullptr, dxgi);
  return ok;
}
