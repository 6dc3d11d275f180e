/*
 * Stand-in for the Windows user32.dll on X11 (Linux, Mono): the user32 functions that
 * LORVITRA.Win32.Interop declares, done with Xlib on a display connection of this library's own.
 * Mono finds it as libuser32.so beside the program for [DllImport("user32.dll")].
 * - PostMessage: a ClientMessage of Mono's _SWF_PostMessageAtom, which Mono's X11 driver turns
 *   into a window message for the WinForms handle (an X window id). WM_SYSCOMMAND with SC_MOVE is
 *   Windows' own move loop instead: the window's top-level X window follows the pointer until the
 *   mouse button is released.
 * - RegisterHotKey/UnregisterHotKey: XGrabKey on the root window; one thread reads the key
 *   presses and posts WM_HOTKEY to the registered window.
 * - GetForegroundWindow/GetWindowThreadProcessId: the focused window (or the one under the
 *   pointer) and its _NET_WM_PID.
 * - SystemParametersInfo reports every effect as off; GetCursorInfo reports no cursor.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define WM_HOTKEY 0x0312
#define WM_SYSCOMMAND 0x0112
#define SC_MOVE 0xF010
#define MAX_HOTKEYS 64

typedef struct {
	Window hwnd;
	int id, vk, modifiers;
	KeyCode keycode;
	unsigned int mask;
} HotKey;

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int (*previous_handler)(Display *, XErrorEvent *);
static int x_error;
static HotKey hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static int thread_started;

static int error_handler(Display *display, XErrorEvent *event)
{
	if (display == dpy) {
		x_error = event->error_code;
		return 0;
	}
	return previous_handler ? previous_handler(display, event) : 0;
}

/* Called with the lock held. */
static int open_display(void)
{
	if (!dpy) {
		dpy = XOpenDisplay(NULL);
		if (!dpy)
			return 0;
		previous_handler = XSetErrorHandler(error_handler);
	}
	return 1;
}

static int post(Window hwnd, long msg, long wparam, long lparam)
{
	XEvent ev = {0};
	ev.xclient.type = ClientMessage;
	ev.xclient.window = hwnd;
	ev.xclient.format = 32;
	ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
	ev.xclient.data.l[0] = (long)hwnd;
	ev.xclient.data.l[1] = msg;
	ev.xclient.data.l[2] = wparam;
	ev.xclient.data.l[3] = lparam;
	x_error = 0;
	XSendEvent(dpy, hwnd, False, NoEventMask, &ev);
	XSync(dpy, False);
	return x_error == 0;
}

/* The move loop, on a display connection of its own. */
static void *move_thread(void *hwnd)
{
	Display *d = XOpenDisplay(NULL);
	Window window = (Window)hwnd, root, parent, child, *children;
	unsigned int n, mask;
	int px, py, wx, wy, x, y;
	XWindowAttributes attributes;
	if (!d)
		return NULL;
	/* The top-level window: Mono puts a form's client window inside a window of its own. */
	while (XQueryTree(d, window, &root, &parent, &children, &n)) {
		if (children)
			XFree(children);
		if (parent == root)
			break;
		window = parent;
	}
	XGetWindowAttributes(d, window, &attributes);
	XQueryPointer(d, root, &root, &child, &px, &py, &wx, &wy, &mask);
	for (;;) {
		struct timespec pause = { 0, 10 * 1000 * 1000 };
		if (!XQueryPointer(d, root, &root, &child, &x, &y, &wx, &wy, &mask) || !(mask & Button1Mask))
			break;
		XMoveWindow(d, window, attributes.x + x - px, attributes.y + y - py);
		XFlush(d);
		nanosleep(&pause, NULL);
	}
	XCloseDisplay(d);
	return NULL;
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
	int result = 0;
	if (msg == WM_SYSCOMMAND && ((long)wparam & 0xFFF0) == SC_MOVE) {
		pthread_t thread;
		if (pthread_create(&thread, NULL, move_thread, hwnd) != 0)
			return 0;
		pthread_detach(thread);
		return 1;
	}
	pthread_mutex_lock(&lock);
	if (open_display())
		result = post((Window)hwnd, msg, (long)wparam, (long)lparam);
	pthread_mutex_unlock(&lock);
	return result;
}

static void *hotkey_thread(void *unused)
{
	struct pollfd fd;
	(void)unused;
	fd.fd = ConnectionNumber(dpy);
	fd.events = POLLIN;
	for (;;) {
		pthread_mutex_lock(&lock);
		while (XPending(dpy)) {
			XEvent ev;
			XNextEvent(dpy, &ev);
			if (ev.type != KeyPress)
				continue;
			for (int i = 0; i < hotkey_count; i++) {
				HotKey *k = &hotkeys[i];
				if (k->keycode == ev.xkey.keycode && k->mask == (ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)))
					post(k->hwnd, WM_HOTKEY, k->id, ((long)k->vk << 16) | k->modifiers);
			}
		}
		pthread_mutex_unlock(&lock);
		poll(&fd, 1, 100);
	}
	return NULL;
}

static KeySym keysym_of(int vk)
{
	if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
	if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
	if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
	if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
	switch (vk) {
	case 0x08: return XK_BackSpace;
	case 0x09: return XK_Tab;
	case 0x0D: return XK_Return;
	case 0x13: return XK_Pause;
	case 0x1B: return XK_Escape;
	case 0x20: return XK_space;
	case 0x21: return XK_Prior;
	case 0x22: return XK_Next;
	case 0x23: return XK_End;
	case 0x24: return XK_Home;
	case 0x25: return XK_Left;
	case 0x26: return XK_Up;
	case 0x27: return XK_Right;
	case 0x28: return XK_Down;
	case 0x2C: return XK_Print;
	case 0x2D: return XK_Insert;
	case 0x2E: return XK_Delete;
	}
	return NoSymbol;
}

static void grab(KeyCode keycode, unsigned int mask, int on)
{
	static const unsigned int extra[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
	Window root = DefaultRootWindow(dpy);
	for (int i = 0; i < 4; i++) {
		if (on)
			XGrabKey(dpy, keycode, mask | extra[i], root, False, GrabModeAsync, GrabModeAsync);
		else
			XUngrabKey(dpy, keycode, mask | extra[i], root);
	}
}

int RegisterHotKey(void *hwnd, int id, int modifiers, int vk)
{
	int result = 0;
	pthread_mutex_lock(&lock);
	KeySym keysym = keysym_of(vk);
	if (open_display() && keysym != NoSymbol && hotkey_count < MAX_HOTKEYS) {
		HotKey *k = &hotkeys[hotkey_count];
		k->hwnd = (Window)hwnd;
		k->id = id;
		k->vk = vk;
		k->modifiers = modifiers;
		k->keycode = XKeysymToKeycode(dpy, keysym);
		k->mask = (modifiers & 1 ? Mod1Mask : 0) | (modifiers & 2 ? ControlMask : 0) |
			(modifiers & 4 ? ShiftMask : 0) | (modifiers & 8 ? Mod4Mask : 0);
		/* As on Windows, a combination that is already registered is refused. */
		for (int i = 0; i < hotkey_count; i++)
			if (hotkeys[i].keycode == k->keycode && hotkeys[i].mask == k->mask)
				k->keycode = 0;
		if (k->keycode) {
			x_error = 0;
			grab(k->keycode, k->mask, 1);
			XSync(dpy, False);
			if (x_error) {
				grab(k->keycode, k->mask, 0);
				XSync(dpy, False);
			} else {
				hotkey_count++;
				result = 1;
			}
		}
		if (result && !thread_started) {
			pthread_t thread;
			thread_started = pthread_create(&thread, NULL, hotkey_thread, NULL) == 0;
		}
	}
	pthread_mutex_unlock(&lock);
	return result;
}

int UnregisterHotKey(void *hwnd, int id)
{
	int result = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < hotkey_count; i++) {
		if (hotkeys[i].hwnd == (Window)hwnd && hotkeys[i].id == id) {
			grab(hotkeys[i].keycode, hotkeys[i].mask, 0);
			XSync(dpy, False);
			hotkeys[i] = hotkeys[--hotkey_count];
			result = 1;
			break;
		}
	}
	pthread_mutex_unlock(&lock);
	return result;
}

/* Called with the lock held: the window's _NET_WM_PID, or 0. */
static long window_pid(Window window)
{
	Atom type;
	int format;
	unsigned long count, after;
	unsigned char *data = NULL;
	long pid = 0;
	if (XGetWindowProperty(dpy, window, XInternAtom(dpy, "_NET_WM_PID", False), 0, 1, False, XA_CARDINAL,
			&type, &format, &count, &after, &data) == Success && data) {
		if (count == 1)
			pid = (long)*(unsigned long *)data;
		XFree(data);
	}
	return pid;
}

void *GetForegroundWindow(void)
{
	Window focus = None, found = None;
	int revert;
	pthread_mutex_lock(&lock);
	if (open_display()) {
		x_error = 0;
		XGetInputFocus(dpy, &focus, &revert);
		if (focus == PointerRoot || focus == None) {
			/* No window holds the focus: keys go to the window under the pointer. */
			Window root, child = DefaultRootWindow(dpy);
			int rx, ry, wx, wy;
			unsigned int mask;
			focus = None;
			while (child != None && XQueryPointer(dpy, child, &root, &child, &rx, &ry, &wx, &wy, &mask) && child != None)
				focus = child;
		}
		/* The nearest window, from the focus up, that names its process. */
		while (focus != None && !x_error) {
			Window root, parent, *children = NULL;
			unsigned int n;
			if (window_pid(focus)) {
				found = focus;
				break;
			}
			if (!XQueryTree(dpy, focus, &root, &parent, &children, &n))
				break;
			if (children)
				XFree(children);
			focus = parent == root ? None : parent;
		}
	}
	pthread_mutex_unlock(&lock);
	return (void *)found;
}

int GetWindowThreadProcessId(void *hwnd, int *processId)
{
	long pid = 0;
	pthread_mutex_lock(&lock);
	if (open_display() && hwnd) {
		x_error = 0;
		pid = window_pid((Window)hwnd);
	}
	pthread_mutex_unlock(&lock);
	if (processId)
		*processId = (int)pid;
	return pid ? 1 : 0;
}

int SystemParametersInfo(int action, int param, int *value, int winIni)
{
	(void)action; (void)param; (void)winIni;
	if (value)
		*value = 0;
	return 1;
}

int GetCursorInfo(void *info)
{
	(void)info;
	return 0;
}
