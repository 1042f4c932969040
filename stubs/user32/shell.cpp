// Stand-in for the Windows desktop shell's windows, started by stubs/start.sh beside Xvfb. It holds a
// "Progman" window with a "SHELLDLL_DefView" child, the icon layer, over the whole screen at the bottom of
// the X stacking order; both are input-only: they draw nothing and take the clicks on the desktop.
// Message 0x052C, sent by the user32 stand-in's SendMessageTimeout, makes the "WorkerW" window behind them,
// which shows the wallpaper (a plain colour) and holds what is attached to it. It ends with the X server.
#include <X11/Xlib.h>
#include <X11/Xutil.h>

namespace {
Display* display;

// A window over the whole of its parent, mapped, whose WM_CLASS is its Windows class name.
Window Make(Window parent, const char* name, unsigned kind) {
  XSetWindowAttributes attributes{};
  attributes.override_redirect = True;
  attributes.background_pixel = 0x3a6ea5;
  Window window = XCreateWindow(display, parent, 0, 0, DisplayWidth(display, 0), DisplayHeight(display, 0), 0,
                                CopyFromParent, kind, CopyFromParent,
                                CWOverrideRedirect | (kind == InputOutput ? CWBackPixel : 0), &attributes);
  XClassHint hint{const_cast<char*>(name), const_cast<char*>(name)};
  XSetClassHint(display, window, &hint);
  XMapWindow(display, window);
  return window;
}
}  // namespace

int main() {
  if (!(display = XOpenDisplay(nullptr))) return 1;
  // A sender's reply window may be gone by the time the answer goes out.
  XSetErrorHandler([](Display*, XErrorEvent*) { return 0; });
  Window root = DefaultRootWindow(display), worker = 0;
  Atom message = XInternAtom(display, "USER32_MESSAGE", False);
  Window progman = Make(root, "Progman", InputOnly);
  Make(progman, "SHELLDLL_DefView", InputOnly);
  XLowerWindow(display, progman);
  for (XEvent event;;) {
    XNextEvent(display, &event);
    if (event.type != ClientMessage || event.xclient.message_type != message) continue;
    long* data = event.xclient.data.l;
    if (data[0] == 0x052C && !worker) {
      worker = Make(root, "WorkerW", InputOutput);
      XLowerWindow(display, worker);
    }
    // The answer goes to the sender's reply window: the message, then its result (0).
    XEvent answer{};
    answer.xclient.type = ClientMessage;
    answer.xclient.window = Window(data[3]);
    answer.xclient.message_type = message;
    answer.xclient.format = 32;
    answer.xclient.data.l[0] = data[0];
    XSendEvent(display, answer.xclient.window, False, 0, &answer);
    XFlush(display);
  }
}
