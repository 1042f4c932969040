// Stand-in for user32.dll's window functions that DesktopShell and TimetableWallpaperWindow import, on
// Xlib, mapped to this library in SchoolApp.exe.config. A window handle is an X window. Mono's WinForms
// hands out each control's client window, which sits alone in a frame window of its own (its "whole"
// window) that carries its place; a window's class name is its WM_CLASS class, as the desktop shell
// stand-in (shell.cpp) sets it. Windows are listed from the top of the stacking order down, as on Windows.
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <poll.h>
#include <chrono>
#include <cstdint>
#include <string>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))

namespace {
struct Point { int32_t x, y; };

Display* display;
XErrorHandler previous;

// This library's own connection; a window that is gone makes its calls fail, not the process.
bool Open() {
  if (!display && (display = XOpenDisplay(nullptr)))
    previous = XSetErrorHandler([](Display* from, XErrorEvent* error) { return from == display ? 0 : previous(from, error); });
  return display;
}

std::string ClassOf(Window window) {
  XClassHint hint{};
  if (!window || !XGetClassHint(display, window, &hint)) return "";
  std::string name = hint.res_class ? hint.res_class : "";
  XFree(hint.res_name);
  XFree(hint.res_class);
  return name;
}

// The window's parent (0 for the root's children) and its children from the bottom up; false when it is gone.
bool Tree(Window window, Window* parent, std::vector<Window>* children) {
  Window root, up, *list = nullptr;
  unsigned count = 0;
  if (!window || !XQueryTree(display, window, &root, &up, &list, &count)) return false;
  if (parent) *parent = up == root ? 0 : up;
  if (children) children->assign(list, list + count);
  if (list) XFree(list);
  return true;
}

// A window with no class that holds one window alone is that window's frame (Mono's whole window): the
// window it holds, or 0 when it is no frame.
Window Held(Window window) {
  std::vector<Window> children;
  return Tree(window, nullptr, &children) && children.size() == 1 && ClassOf(window).empty() ? children[0] : 0;
}

Window Frame(Window handle) {
  Window parent = 0;
  return Tree(handle, &parent, nullptr) && Held(parent) ? parent : handle;
}

// The handle a top-level window stands for: the window its frame holds, or itself.
Window Inside(Window top) {
  Window held = Held(top);
  return held ? held : top;
}

Window TopLevel(Window window) {
  for (Window parent; Tree(window, &parent, nullptr) && parent;) window = parent;
  return window;
}

std::string Narrow(const char16_t* text) {
  std::string name;
  for (; text && *text; text++) name += char(*text);
  return name;
}
}  // namespace

EXPORT Window FindWindowEx(Window parent, Window after, const char16_t* name, const char16_t*) {
  std::vector<Window> children;
  if (!Open() || !Tree(parent ? parent : DefaultRootWindow(display), nullptr, &children)) return 0;
  Window previous = after ? Frame(after) : 0;
  std::string wanted = Narrow(name);
  for (auto child = children.rbegin(); child != children.rend(); child++) {
    if (previous) { if (*child == previous) previous = 0; }
    else if (ClassOf(*child) == wanted) return *child;
  }
  return 0;
}

// The callers pass no title, so any title matches.
EXPORT Window FindWindow(const char16_t* name, const char16_t* title) { return FindWindowEx(0, 0, name, title); }

EXPORT int EnumWindows(int (*proc)(Window, intptr_t), intptr_t param) {
  std::vector<Window> tops;
  if (!Open() || !Tree(DefaultRootWindow(display), nullptr, &tops)) return 0;
  for (auto top = tops.rbegin(); top != tops.rend(); top++)
    if (!proc(Inside(*top), param)) return 0;
  return 1;
}

EXPORT int GetClassName(Window window, char16_t* name, int max) {
  if (!Open() || max <= 0) return 0;
  std::string found = ClassOf(window);
  int length = std::min(int(found.size()), max - 1);
  for (int i = 0; i < length; i++) name[i] = char16_t(found[i]);
  name[length] = 0;
  return length;
}

EXPORT Window GetParent(Window window) {
  Window parent = 0;
  return Open() && Tree(Frame(window), &parent, nullptr) ? parent : 0;
}

// The window moves with its frame, keeping its place, now in the new parent's client area.
EXPORT Window SetParent(Window child, Window parent) {
  XWindowAttributes place;
  Window frame, old = 0;
  if (!Open() || !XGetWindowAttributes(display, frame = Frame(child), &place)) return 0;
  Tree(frame, &old, nullptr);
  XReparentWindow(display, frame, parent ? parent : DefaultRootWindow(display), place.x, place.y);
  XSync(display, False);
  return old ? old : DefaultRootWindow(display);
}

EXPORT int IsWindow(Window window) {
  XWindowAttributes attributes;
  return Open() && window && XGetWindowAttributes(display, window, &attributes);
}

// The focused top-level window; with the focus following the pointer (no window manager), the one under it.
EXPORT Window GetForegroundWindow() {
  Window focus, root;
  int revert, x, y;
  unsigned buttons;
  if (!Open()) return 0;
  XGetInputFocus(display, &focus, &revert);
  if (focus == PointerRoot || focus == None) XQueryPointer(display, DefaultRootWindow(display), &root, &focus, &x, &y, &x, &y, &buttons);
  return Inside(TopLevel(focus));
}

// Flag 2 asks for the top-level window; 3 also follows its owners (WM_TRANSIENT_FOR) up to the first.
EXPORT Window GetAncestor(Window window, unsigned flags) {
  if (!Open()) return 0;
  Window top = TopLevel(window);
  for (Window owner; flags == 3 && XGetTransientForHint(display, top, &owner) && owner && owner != DefaultRootWindow(display);)
    top = TopLevel(owner);
  return top ? Inside(top) : 0;
}

// Message 0x052C goes to the desktop shell stand-in, which answers on this library's reply window.
EXPORT intptr_t SendMessageTimeout(Window window, unsigned message, intptr_t wparam, intptr_t lparam, unsigned,
                                   unsigned timeout, intptr_t* result) {
  if (!Open()) return 0;
  static Window reply = XCreateWindow(display, DefaultRootWindow(display), 0, 0, 1, 1, 0, 0, InputOnly, CopyFromParent, 0, nullptr);
  XEvent event{};
  event.xclient.type = ClientMessage;
  event.xclient.window = window;
  event.xclient.message_type = XInternAtom(display, "USER32_MESSAGE", False);
  event.xclient.format = 32;
  long* data = event.xclient.data.l;
  data[0] = message, data[1] = wparam, data[2] = lparam, data[3] = long(reply);
  XSendEvent(display, window, False, 0, &event);
  XFlush(display);
  auto end = std::chrono::steady_clock::now() + std::chrono::milliseconds(timeout);
  for (;;) {
    while (XPending(display)) {
      XNextEvent(display, &event);
      if (event.type == ClientMessage && event.xclient.window == reply && event.xclient.data.l[0] == long(message)) {
        if (result) *result = event.xclient.data.l[1];
        return 1;
      }
    }
    auto left = std::chrono::duration_cast<std::chrono::milliseconds>(end - std::chrono::steady_clock::now()).count();
    if (left <= 0) return 0;
    pollfd connection{ConnectionNumber(display), POLLIN, 0};
    poll(&connection, 1, int(left));
  }
}

// The style (index -16) is kept in a property of the window; before one is set it is read from the window:
// WS_CHILD or WS_POPUP by its parent, and WS_VISIBLE when it is shown.
EXPORT int32_t GetWindowLongW(Window window, int index) {
  Atom type;
  int format;
  unsigned long count, after;
  unsigned char* value = nullptr;
  XWindowAttributes attributes;
  if (!Open() || index != -16 || !XGetWindowAttributes(display, window, &attributes)) return 0;
  if (XGetWindowProperty(display, window, XInternAtom(display, "USER32_STYLE", False), 0, 1, False, XA_CARDINAL,
                         &type, &format, &count, &after, &value) == Success && value) {
    int32_t style = count ? int32_t(*reinterpret_cast<long*>(value)) : 0;
    XFree(value);
    if (count) return style;
  }
  return int32_t(GetParent(window) ? 0x40000000 : 0x80000000) | (attributes.map_state == IsViewable ? 0x10000000 : 0);
}

EXPORT int32_t SetWindowLongW(Window window, int index, int32_t style) {
  int32_t old = GetWindowLongW(window, index);
  long value = style;
  if (display && index == -16)
    XChangeProperty(display, window, XInternAtom(display, "USER32_STYLE", False), XA_CARDINAL, 32, PropModeReplace,
                    reinterpret_cast<unsigned char*>(&value), 1);
  return old;
}

// The caller passes HWND_TOP with SWP_SHOWWINDOW | SWP_NOACTIVATE: the frame is placed, raised and shown.
EXPORT int SetWindowPos(Window window, Window after, int x, int y, int width, int height, unsigned flags) {
  if (!Open() || !IsWindow(window)) return 0;
  XWindowChanges changes{x, y, width, height, 0, 0, Above};
  Window frame = Frame(window);
  XConfigureWindow(display, frame, CWX | CWY | CWWidth | CWHeight | (after ? 0 : CWStackMode), &changes);
  if (flags & 0x0040) XMapWindow(display, frame);
  XSync(display, False);
  return 1;
}

EXPORT int MapWindowPoints(Window from, Window to, Point* points, unsigned count) {
  Window root, child;
  int x, y;
  if (!Open()) return 0;
  root = DefaultRootWindow(display);
  if (!XTranslateCoordinates(display, from ? from : root, to ? to : root, 0, 0, &x, &y, &child)) return 0;
  for (unsigned i = 0; i < count; i++) points[i].x += x, points[i].y += y;
  return (x & 0xffff) | (y << 16);
}

// The deepest window under the point, input-only ones included, as the X server finds it from the top down.
EXPORT Window WindowFromPoint(Point point) {
  if (!Open()) return 0;
  Window root = DefaultRootWindow(display), at = root, child;
  int x, y;
  while (XTranslateCoordinates(display, root, at, point.x, point.y, &x, &y, &child) && child) at = child;
  return at == root ? 0 : at;
}

// Only the left mouse button (1) is asked for; the high bit tells that it is down.
EXPORT int16_t GetAsyncKeyState(int key) {
  Window root, child;
  int x, y;
  unsigned buttons = 0;
  if (!Open() || key != 1) return 0;
  XQueryPointer(display, DefaultRootWindow(display), &root, &child, &x, &y, &x, &y, &buttons);
  return buttons & Button1Mask ? int16_t(0x8000) : 0;
}
