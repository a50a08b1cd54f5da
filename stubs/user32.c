/*
 * Stand-in for the three user32.dll calls the program makes, built off Windows as libuser32.so
 * beside the program, where Mono looks for DllImport("user32.dll"). Under Mono's X11 driver a
 * window handle is an X window id, so each call does its work on X11 through its own connection:
 * InvalidateRect has the X server expose the rectangle, GetForegroundWindow answers the input
 * focus, and FlashWindowEx sets or clears the urgency hint of the window's top-level window. X
 * errors from a stale handle are dropped for the length of the call.
 */
#include <pthread.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef struct {
    int32_t left, top, right, bottom;
} RECT;

typedef struct {
    uint32_t cbSize;
    Window hwnd;
    uint32_t dwFlags;
    uint32_t uCount;
    uint32_t dwTimeout;
} FLASHWINFO;

#define FLASHW_ALL 0x3

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int (*previous)(Display *, XErrorEvent *);

static int quiet(Display *d, XErrorEvent *e)
{
    (void)d;
    (void)e;
    return 0;
}

/* Locks and returns the connection, or NULL (unlocked) when no X display can be opened. */
static Display *begin(void)
{
    pthread_mutex_lock(&lock);
    if (!display)
        display = XOpenDisplay(NULL);
    if (!display) {
        pthread_mutex_unlock(&lock);
        return NULL;
    }
    previous = XSetErrorHandler(quiet);
    return display;
}

static void end(void)
{
    XSync(display, False);
    XSetErrorHandler(previous);
    pthread_mutex_unlock(&lock);
}

int InvalidateRect(Window hWnd, const RECT *lpRect, int bErase)
{
    Display *d;
    (void)bErase;
    if (!lpRect || lpRect->right <= lpRect->left || lpRect->bottom <= lpRect->top || !(d = begin()))
        return 0;
    XClearArea(d, hWnd, lpRect->left, lpRect->top, (unsigned int)(lpRect->right - lpRect->left),
               (unsigned int)(lpRect->bottom - lpRect->top), True);
    end();
    return 1;
}

Window GetForegroundWindow(void)
{
    Display *d = begin();
    Window focus = None;
    int revert;
    if (!d)
        return None;
    XGetInputFocus(d, &focus, &revert);
    end();
    return focus;
}

/* The window's top-level window: the first one up that carries WM_HINTS, else the child of the
 * root. Returns the previous urgency. */
int FlashWindowEx(const FLASHWINFO *pfwi)
{
    Display *d;
    Window w, root, parent, *children;
    unsigned int count;
    XWMHints *hints = NULL, blank = {0};
    int was;
    if (!pfwi || !(d = begin()))
        return 0;
    for (w = pfwi->hwnd; w && !(hints = XGetWMHints(d, w)); w = parent) {
        if (!XQueryTree(d, w, &root, &parent, &children, &count))
            break;
        if (children)
            XFree(children);
        if (parent == root)
            break;
    }
    if (!hints)
        hints = &blank;
    was = (hints->flags & XUrgencyHint) != 0;
    if (pfwi->dwFlags & FLASHW_ALL)
        hints->flags |= XUrgencyHint;
    else
        hints->flags &= ~XUrgencyHint;
    if (w)
        XSetWMHints(d, w, hints);
    if (hints != &blank)
        XFree(hints);
    end();
    return was;
}
