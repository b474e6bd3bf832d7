/*
 * Stand-in for user32.dll (Windows), built into libuser32.so beside JpegConv.exe so that
 * Mono's DllImport("user32.dll") finds it. Only SendMessage is provided, and only what
 * JpegConvForm sends: WM_KEYDOWN (256) with the Up (38) or Down (40) virtual key. The key's
 * press and release are sent to the X window that hWnd names (under Mono's X11 driver,
 * Control.Handle is that window), so the list moves its selection as it does on Windows.
 * Any other message is ignored and 0 is returned.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <stdint.h>

#define WM_KEYDOWN 256
#define VK_UP 38
#define VK_DOWN 40

static void send_key(Display *display, Window window, unsigned int keycode, int type)
{
    XKeyEvent event = {0};
    event.type = type;
    event.display = display;
    event.window = window;
    event.root = DefaultRootWindow(display);
    event.subwindow = None;
    event.time = CurrentTime;
    event.same_screen = True;
    event.keycode = keycode;
    XSendEvent(display, window, True, type == KeyPress ? KeyPressMask : KeyReleaseMask, (XEvent *)&event);
}

int SendMessage(intptr_t hWnd, int msg, int wParam, int lParam)
{
    KeySym keysym;
    Display *display;
    unsigned int keycode;

    (void)lParam;
    if (msg != WM_KEYDOWN || (wParam != VK_UP && wParam != VK_DOWN)) {
        return 0;
    }
    keysym = (wParam == VK_UP) ? XK_Up : XK_Down;
    display = XOpenDisplay(NULL);
    if (display == NULL) {
        return 0;
    }
    keycode = XKeysymToKeycode(display, keysym);
    send_key(display, (Window)hWnd, keycode, KeyPress);
    send_key(display, (Window)hWnd, keycode, KeyRelease);
    XFlush(display);
    XCloseDisplay(display);
    return 0;
}
