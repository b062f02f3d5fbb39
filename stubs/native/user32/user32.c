/* Stand-in for user32.dll under Mono on Linux: the window hook calls of 127 USBDataMover's
   CenterWindow. Mono's Windows Forms draws through X11 and creates no Win32 windows, so no CBT
   notification ever comes: a hook is recorded and handed back as a handle, and never called. */
#include <stdlib.h>
#include <stdio.h>

typedef void *(*HOOKPROC)(int code, void *wParam, void *lParam);

struct hook { int id; HOOKPROC proc; int thread; };

void *SetWindowsHookEx(int idHook, HOOKPROC lpfn, void *hMod, int dwThreadId)
{
    struct hook *h = malloc(sizeof *h);
    if (h == NULL)
        return NULL;
    h->id = idHook;
    h->proc = lpfn;
    h->thread = dwThreadId;
    return h;
}

int UnhookWindowsHookEx(void *hhk)
{
    if (hhk == NULL)
        return 0;
    free(hhk);
    return 1;
}

void *CallNextHookEx(void *hhk, int nCode, void *wParam, void *lParam)
{
    return NULL; /* no other hook is chained on this thread */
}

/* The platform shell's (035) and the launcher's (062) calls. Mono's Windows Forms keeps its windows
   in X11, where no Win32 window list exists: the stand-in keeps the state the callers set (hot keys,
   registered messages, window longs, the foreground and minimized windows) and answers from it.
   The window calls of the task switcher and of the launcher's window search (enumeration, titles,
   owners, visibility, raising and minimizing) act on the X11 top-level windows of the display as
   well (see below); shutting Windows down is refused (ERROR_PRIVILEGE_NOT_HELD). */
#include <errno.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_PRIVILEGE_NOT_HELD 1314
#define ERROR_HOTKEY_ALREADY_REGISTERED 1409
#define ERROR_HOTKEY_NOT_REGISTERED 1419
#define MAX_ENTRIES 256

typedef int (*WNDENUMPROC)(void *hwnd, int lParam);

static struct { void *hwnd; int id; unsigned modifiers, vk; int used; } hot_keys[MAX_ENTRIES];
static char registered_messages[MAX_ENTRIES][256];
static int registered_count;
static struct { void *hwnd; int index; int value; } window_longs[MAX_ENTRIES];
static int window_long_count;
static void *foreground, *iconic[MAX_ENTRIES];

/* The X11 top-level windows of $DISPLAY, through libX11.so.6 loaded at first use (no X11 headers
   at build time: the few Xlib types and calls used are declared here). A top-level window is a
   mapped, not override-redirect child of the root, or under a reparenting window manager the
   titled window inside its frame. Mono's Windows Forms gives each form a titled X window holding
   a client window whose id is Form.Handle: a top-level is reported by its first child when it has
   one, and any handle is taken back to its titled ancestor for its title, owner (WM_TRANSIENT_FOR)
   and state. Without a display, or without libX11, no window is known. X errors of this
   connection (a handle that is no X window) are ignored; others go on to the handler in place. */
#include <dlfcn.h>
#include <pthread.h>

#define WM_GETTEXT 0x000D
#define GWL_EXSTYLE (-20)
#define WS_EX_TOOLWINDOW 0x00000080
#define IS_UNVIEWABLE 1
#define IS_VIEWABLE 2
#define ICONIC_STATE 3

typedef unsigned long XWindow, XAtom;
typedef struct {
    int x, y, width, height, border_width, depth;
    void *visual;
    XWindow root;
    int class_, bit_gravity, win_gravity, backing_store;
    unsigned long backing_planes, backing_pixel;
    int save_under;
    unsigned long colormap;
    int map_installed, map_state;
    long all_event_masks, your_event_mask, do_not_propagate_mask;
    int override_redirect;
    void *screen;
} XWindowAttributes;
typedef union {
    struct { int type; unsigned long serial; int send_event; void *display; XWindow window; XAtom message_type; int format; long l[5]; } client;
    long pad[24];
} XEvent;
typedef int (*XErrorHandler)(void *display, void *error);

static struct {
    void *(*OpenDisplay)(const char *);
    XWindow (*DefaultRootWindow)(void *);
    int (*DefaultScreen)(void *);
    int (*QueryTree)(void *, XWindow, XWindow *, XWindow *, XWindow **, unsigned *);
    int (*GetWindowAttributes)(void *, XWindow, XWindowAttributes *);
    int (*FetchName)(void *, XWindow, char **);
    XAtom (*InternAtom)(void *, const char *, int);
    int (*GetWindowProperty)(void *, XWindow, XAtom, long, long, int, XAtom, XAtom *, int *, unsigned long *, unsigned long *, unsigned char **);
    int (*GetTransientForHint)(void *, XWindow, XWindow *);
    int (*RaiseWindow)(void *, XWindow);
    int (*SetInputFocus)(void *, XWindow, int, unsigned long);
    int (*MapWindow)(void *, XWindow);
    int (*IconifyWindow)(void *, XWindow, int);
    int (*SendEvent)(void *, XWindow, int, long, XEvent *);
    int (*Sync)(void *, int);
    int (*Free)(void *);
    XErrorHandler (*SetErrorHandler)(XErrorHandler);
    unsigned long (*CreateFontCursor)(void *, unsigned);
} x;
static void *display;
static XWindow root;
static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler previous_handler;

static int x_load(void)
{
    static int tried;
    void *lib;
    if (tried)
        return display != NULL;
    tried = 1;
    if (getenv("DISPLAY") == NULL || (lib = dlopen("libX11.so.6", RTLD_LAZY)) == NULL)
        return 0;
#define X_CALL(name) if ((*(void **)&x.name = dlsym(lib, "X" #name)) == NULL) return 0;
    X_CALL(OpenDisplay) X_CALL(DefaultRootWindow) X_CALL(DefaultScreen) X_CALL(QueryTree)
    X_CALL(GetWindowAttributes) X_CALL(FetchName) X_CALL(InternAtom) X_CALL(GetWindowProperty)
    X_CALL(GetTransientForHint) X_CALL(RaiseWindow) X_CALL(SetInputFocus) X_CALL(MapWindow)
    X_CALL(IconifyWindow) X_CALL(SendEvent) X_CALL(Sync) X_CALL(Free) X_CALL(SetErrorHandler)
    X_CALL(CreateFontCursor)
#undef X_CALL
    if ((display = x.OpenDisplay(getenv("DISPLAY"))) != NULL)
        root = x.DefaultRootWindow(display);
    return display != NULL;
}

static int x_ignore_error(void *error_display, void *error)
{
    if (error_display == display || previous_handler == NULL)
        return 0;
    return previous_handler(error_display, error);
}

/* Every X call runs between x_begin (when it answers 1) and x_end, one thread at a time. */
static int x_begin(void)
{
    pthread_mutex_lock(&x_lock);
    if (x_load()) {
        previous_handler = x.SetErrorHandler(x_ignore_error);
        return 1;
    }
    pthread_mutex_unlock(&x_lock);
    return 0;
}

static void x_end(void)
{
    x.Sync(display, 0);
    x.SetErrorHandler(previous_handler);
    pthread_mutex_unlock(&x_lock);
}

/* The children of a window, bottom of the stack first (XFree them); 0 when it is no window. */
static unsigned x_children(XWindow w, XWindow *parent, XWindow **children)
{
    XWindow r, p = 0;
    unsigned n = 0;
    *children = NULL;
    if (!x.QueryTree(display, w, &r, &p, children, &n))
        n = 0;
    if (parent != NULL)
        *parent = p;
    return n;
}

static unsigned long x_property(XWindow w, const char *name, const char *type, unsigned char **value)
{
    XAtom actual;
    int format;
    unsigned long count = 0, rest;
    *value = NULL;
    if (x.GetWindowProperty(display, w, x.InternAtom(display, name, 0), 0, 1024, 0, x.InternAtom(display, type, 0),
                            &actual, &format, &count, &rest, value) != 0)
        count = 0;
    return *value != NULL ? count : 0;
}

static void x_put(uint16_t *out, int size, int *n, unsigned c)
{
    if (out != NULL && *n < size - 1)
        out[*n] = (uint16_t)c;
    (*n)++;
}

/* The window's title (_NET_WM_NAME in UTF-8, else WM_NAME in Latin-1) in UTF-16, cut to size - 1
   units and ended by a 0 when out is given; answers its full length, 0 when it has none. */
static int x_title(XWindow w, uint16_t *out, int size)
{
    unsigned char *utf8, *s;
    char *latin1;
    int n = 0;
    if (x_property(w, "_NET_WM_NAME", "UTF8_STRING", &utf8) > 0) {
        for (s = utf8; *s != 0;) {
            unsigned c = *s++;
            int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
            if (more)
                c &= 0x3F >> more;
            while (more-- > 0 && (*s & 0xC0) == 0x80)
                c = (c << 6) | (*s++ & 0x3F);
            if (c >= 0x10000) {
                x_put(out, size, &n, 0xD800 + ((c - 0x10000) >> 10));
                c = 0xDC00 + (c & 0x3FF);
            }
            x_put(out, size, &n, c);
        }
    } else if (x.FetchName(display, w, &latin1) && latin1 != NULL) {
        for (s = (unsigned char *)latin1; *s != 0; s++)
            x_put(out, size, &n, *s);
        x.Free(latin1);
    }
    if (utf8 != NULL)
        x.Free(utf8);
    if (out != NULL && size > 0)
        out[n < size - 1 ? n : size - 1] = 0;
    return n;
}

/* The titled ancestor of a window (or itself), else its ancestor below the root; 0 for no window. */
static XWindow x_toplevel(XWindow w)
{
    XWindow parent, *children;
    while (w != 0 && w != root) {
        if (x_title(w, NULL, 0) > 0)
            return w;
        x_children(w, &parent, &children);
        if (children != NULL)
            x.Free(children);
        if (parent == root)
            return w;
        w = parent;
    }
    return 0;
}

/* The handle a top-level window is reported by: its first child, else itself. */
static XWindow x_handle(XWindow toplevel)
{
    XWindow *children, handle = toplevel;
    if (x_children(toplevel, NULL, &children) > 0)
        handle = children[0];
    if (children != NULL)
        x.Free(children);
    return handle;
}

/* The titled window in a window manager's frame (or the frame itself), looked for depth levels down. */
static XWindow x_client(XWindow frame, int depth)
{
    XWindow *children, found = 0;
    unsigned n, i;
    if (x_title(frame, NULL, 0) > 0)
        return frame;
    if (depth == 0)
        return 0;
    n = x_children(frame, NULL, &children);
    for (i = n; i-- > 0 && found == 0;)
        found = x_client(children[i], depth - 1);
    if (children != NULL)
        x.Free(children);
    return found;
}

static int x_iconic(XWindow toplevel)
{
    unsigned char *state;
    int iconic = x_property(toplevel, "WM_STATE", "WM_STATE", &state) > 0 && *(long *)state == ICONIC_STATE;
    if (state != NULL)
        x.Free(state);
    return iconic;
}

/* A window left out of the taskbar (_NET_WM_STATE_SKIP_TASKBAR) is a tool window. */
static int x_exstyle(XWindow w)
{
    unsigned char *atoms;
    unsigned long n, i;
    int style = 0;
    XWindow toplevel;
    if (w == 0 || !x_begin())
        return 0;
    if ((toplevel = x_toplevel(w)) != 0) {
        n = x_property(toplevel, "_NET_WM_STATE", "ATOM", &atoms);
        for (i = 0; i < n; i++)
            if (((XAtom *)atoms)[i] == x.InternAtom(display, "_NET_WM_STATE_SKIP_TASKBAR", 0))
                style |= WS_EX_TOOLWINDOW;
        if (atoms != NULL)
            x.Free(atoms);
    }
    x_end();
    return style;
}

int RegisterHotKey(void *hwnd, int id, unsigned modifiers, unsigned vk)
{
    int i, free_slot = -1;
    for (i = 0; i < MAX_ENTRIES; i++) {
        if (hot_keys[i].used && hot_keys[i].modifiers == modifiers && hot_keys[i].vk == vk) {
            XWindowAttributes attributes;
            int exists = 1;
            if (x_begin()) {
                exists = x.GetWindowAttributes(display, (XWindow)hot_keys[i].hwnd, &attributes) != 0;
                x_end();
            }
            if (exists) {
                errno = ERROR_HOTKEY_ALREADY_REGISTERED;
                return 0;
            }
            hot_keys[i].used = 0; /* a destroyed window's hot keys go with it */
        }
        if (!hot_keys[i].used && free_slot < 0)
            free_slot = i;
    }
    if (free_slot < 0) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    hot_keys[free_slot].hwnd = hwnd;
    hot_keys[free_slot].id = id;
    hot_keys[free_slot].modifiers = modifiers;
    hot_keys[free_slot].vk = vk;
    hot_keys[free_slot].used = 1;
    return 1;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int i;
    for (i = 0; i < MAX_ENTRIES; i++) {
        if (hot_keys[i].used && hot_keys[i].hwnd == hwnd && hot_keys[i].id == id) {
            hot_keys[i].used = 0;
            return 1;
        }
    }
    errno = ERROR_HOTKEY_NOT_REGISTERED;
    return 0;
}

/* Message ids 0xC000..0xFFFF, one per name (names compare without case), as Windows gives them. */
unsigned RegisterWindowMessageW(const uint16_t *name)
{
    char narrow[256];
    int i;
    if (name == NULL || name[0] == 0) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    for (i = 0; i < 255 && name[i] != 0; i++)
        narrow[i] = name[i] < 128 ? (char)name[i] : '?';
    narrow[i] = 0;
    for (i = 0; i < registered_count; i++)
        if (strcasecmp(registered_messages[i], narrow) == 0)
            return 0xC000 + i;
    if (registered_count == MAX_ENTRIES) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    strcpy(registered_messages[registered_count], narrow);
    return 0xC000 + registered_count++;
}

/* No Win32 window receives messages here: nothing is handled and nothing is answered, except
   WM_GETTEXT in UTF-16, answered with an X window's title. */
intptr_t SendMessageA(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

intptr_t SendMessageTimeoutW(void *hwnd, int msg, intptr_t wParam, void *lParam, int flags, intptr_t timeout, intptr_t *result)
{
    XWindow toplevel;
    int length;
    if (msg == WM_GETTEXT && hwnd != NULL && lParam != NULL && wParam > 0 && x_begin()) {
        toplevel = x_toplevel((XWindow)hwnd);
        length = toplevel != 0 ? x_title(toplevel, lParam, (int)wParam) : 0;
        x_end();
        if (toplevel != 0) {
            if (result != NULL) /* the callers' result is a 32-bit int */
                *(int32_t *)result = length < wParam ? length : (int)wParam - 1;
            return 1;
        }
    }
    if (result != NULL)
        *result = 0;
    return 0;
}

intptr_t SendMessageTimeoutA(void *hwnd, int msg, intptr_t wParam, void *lParam, int flags, intptr_t timeout, intptr_t *result)
{
    if (msg == WM_GETTEXT)
        msg = 0; /* no ANSI title is given */
    return SendMessageTimeoutW(hwnd, msg, wParam, lParam, flags, timeout, result);
}

/* The X top-level windows by their handles, top of the stack first. */
static int x_toplevels(XWindow *found)
{
    XWindow *children, client;
    XWindowAttributes attributes;
    unsigned n, i;
    int count = 0;
    if (x_begin()) {
        n = x_children(root, NULL, &children);
        for (i = n; i-- > 0 && count < MAX_ENTRIES;) {
            if (x.GetWindowAttributes(display, children[i], &attributes) && attributes.map_state == IS_VIEWABLE && !attributes.override_redirect) {
                client = x_client(children[i], 2);
                found[count++] = client != 0 ? x_handle(client) : children[i];
            }
        }
        if (children != NULL)
            x.Free(children);
        x_end();
    }
    return count;
}

/* A zero parent enumerates the X top-level windows, top of the stack first; no child window is known. */
int EnumChildWindows(void *parent, WNDENUMPROC proc, int lParam)
{
    XWindow found[MAX_ENTRIES];
    int count = parent == NULL ? x_toplevels(found) : 0, j;
    for (j = 0; j < count; j++)
        if (!proc((void *)found[j], lParam))
            break;
    return 1;
}

/* 074's search for a running panel: the top-level window whose title is the caption (UTF-8, as Mono hands it
   in); no window class is known, so only a null one is matched. */
void *FindWindowA(const char *class_name, const char *caption)
{
    XWindow found[MAX_ENTRIES], match = 0;
    uint16_t title[256], *t;
    const unsigned char *s;
    int count = class_name == NULL && caption != NULL ? x_toplevels(found) : 0, j;
    for (j = 0; j < count && match == 0 && x_begin(); j++) {
        x_title(x_toplevel(found[j]), title, 256);
        for (s = (const unsigned char *)caption, t = title; *s != 0 && t != NULL;) {
            unsigned c = *s++;
            int more = c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
            if (more)
                c &= 0x3F >> more;
            while (more-- > 0 && (*s & 0xC0) == 0x80)
                c = (c << 6) | (*s++ & 0x3F);
            t = *t == c ? t + 1 : NULL;
        }
        x_end();
        if (t != NULL && *t == 0)
            match = found[j];
    }
    return (void *)match;
}

/* GW_OWNER (4): the window a top-level window is transient for; nothing else is known. */
void *GetWindow(void *hwnd, int cmd)
{
    XWindow toplevel, owner = 0;
    if (cmd == 4 && hwnd != NULL && x_begin()) {
        if ((toplevel = x_toplevel((XWindow)hwnd)) != 0 && x.GetTransientForHint(display, toplevel, &owner) && owner != 0 && owner != root)
            owner = (toplevel = x_toplevel(owner)) != 0 ? x_handle(toplevel) : 0;
        else
            owner = 0;
        x_end();
    }
    return (void *)owner;
}

void *GetParent(void *hwnd)
{
    return NULL;
}

void *GetLastActivePopup(void *hwnd)
{
    return hwnd;
}

int GetWindowLongA(void *hwnd, int index)
{
    int i;
    for (i = 0; i < window_long_count; i++)
        if (window_longs[i].hwnd == hwnd && window_longs[i].index == index)
            return window_longs[i].value;
    return index == GWL_EXSTYLE ? x_exstyle((XWindow)hwnd) : 0;
}

int SetWindowLongA(void *hwnd, int index, int value)
{
    int i, previous = GetWindowLongA(hwnd, index);
    for (i = 0; i < window_long_count; i++) {
        if (window_longs[i].hwnd == hwnd && window_longs[i].index == index) {
            window_longs[i].value = value;
            return previous;
        }
    }
    if (window_long_count < MAX_ENTRIES) {
        window_longs[window_long_count].hwnd = hwnd;
        window_longs[window_long_count].index = index;
        window_longs[window_long_count++].value = value;
    }
    return previous;
}

void *GetClassLongA(void *hwnd, int index)
{
    return NULL; /* no class icon */
}

/* Mapped with all its ancestors, or minimized by the window manager (WM_STATE iconic). */
int IsWindowVisible(void *hwnd)
{
    XWindowAttributes attributes;
    int visible = 0;
    if (hwnd != NULL && x_begin()) {
        if (x.GetWindowAttributes(display, (XWindow)hwnd, &attributes))
            visible = attributes.map_state == IS_VIEWABLE || (attributes.map_state == IS_UNVIEWABLE && x_iconic(x_toplevel((XWindow)hwnd)));
        x_end();
    }
    return visible;
}

static int iconic_slot(void *hwnd)
{
    int i;
    for (i = 0; i < MAX_ENTRIES; i++)
        if (iconic[i] == hwnd)
            return i;
    return -1;
}

int IsIconic(void *hwnd)
{
    int iconic_window = 0;
    if (hwnd != NULL && iconic_slot(hwnd) < 0 && x_begin()) {
        iconic_window = x_iconic(x_toplevel((XWindow)hwnd));
        x_end();
    }
    return hwnd != NULL && (iconic_slot(hwnd) >= 0 || iconic_window);
}

int IsZoomed(void *hwnd)
{
    return 0;
}

/* SW_MINIMIZE (6), SW_SHOWMINIMIZED (2), SW_SHOWMINNOACTIVE (7) minimize (the X window is
   iconified); other commands but SW_HIDE (0) restore (the X window is mapped). */
int ShowWindow(void *hwnd, int command)
{
    int was_visible = hwnd != NULL && !IsIconic(hwnd), slot, minimize = command == 2 || command == 6 || command == 7;
    XWindow toplevel;
    if (hwnd == NULL)
        return 0;
    if (command != 0 && x_begin()) {
        if ((toplevel = x_toplevel((XWindow)hwnd)) != 0) {
            if (minimize)
                x.IconifyWindow(display, toplevel, x.DefaultScreen(display));
            else
                x.MapWindow(display, toplevel);
        }
        x_end();
    }
    if (minimize) {
        if (iconic_slot(hwnd) < 0 && (slot = iconic_slot(NULL)) >= 0)
            iconic[slot] = hwnd;
    } else if ((slot = iconic_slot(hwnd)) >= 0) {
        iconic[slot] = NULL;
    }
    return was_visible;
}

/* The X window is raised and given the input focus, and a window manager is asked to activate it. */
int SetForegroundWindow(void *hwnd)
{
    XWindow toplevel;
    XEvent activate;
    if (hwnd == NULL)
        return 0;
    if (x_begin()) {
        if ((toplevel = x_toplevel((XWindow)hwnd)) != 0) {
            x.RaiseWindow(display, toplevel);
            x.SetInputFocus(display, toplevel, 2 /* RevertToParent */, 0 /* CurrentTime */);
            memset(&activate, 0, sizeof activate);
            activate.client.type = 33; /* ClientMessage */
            activate.client.window = toplevel;
            activate.client.message_type = x.InternAtom(display, "_NET_ACTIVE_WINDOW", 0);
            activate.client.format = 32;
            activate.client.l[0] = 2; /* from a pager */
            x.SendEvent(display, root, 0, 0x180000 /* SubstructureNotify | SubstructureRedirect */, &activate);
        }
        x_end();
    }
    foreground = hwnd;
    return 1;
}

void *GetForegroundWindow(void)
{
    return foreground;
}

void *GetDesktopWindow(void)
{
    return NULL;
}

void *GetShellWindow(void)
{
    return NULL;
}

/* Every window known here was handed over by this process: its thread is the caller's. */
uint32_t GetWindowThreadProcessId(void *hwnd, uint32_t *process_id)
{
    if (hwnd == NULL)
        return 0;
    return 1;
}

int AttachThreadInput(uint32_t attach, uint32_t attach_to, int doAttach)
{
    return 1;
}

int DestroyIcon(void *icon)
{
    return 1;
}

int ExitWindowsEx(unsigned flags, unsigned reason)
{
    errno = ERROR_PRIVILEGE_NOT_HELD;
    return 0;
}

/* The window menu (064's calibration dialog takes its close command away while a calibration runs): Mono's X11
   windows have none the program reaches, so a window's menu is a count of its standard items (restore, move, size,
   minimize, maximize, separator, close), kept per window; RemoveMenu takes one away, a revert puts them back. */
#define SYSTEM_MENU_ITEMS 7
#define SYSTEM_MENUS 64
struct system_menu { void *hwnd; int count; };
static struct system_menu system_menus[SYSTEM_MENUS];

void *GetSystemMenu(void *hwnd, int revert)
{
    int i, free_slot = -1;
    for (i = 0; i < SYSTEM_MENUS; i++) {
        if (system_menus[i].hwnd == hwnd && hwnd != NULL)
            break;
        if (system_menus[i].hwnd == NULL && free_slot < 0)
            free_slot = i;
    }
    if (i == SYSTEM_MENUS) {
        if (free_slot < 0 || hwnd == NULL)
            return NULL;
        i = free_slot;
        system_menus[i].hwnd = hwnd;
        system_menus[i].count = SYSTEM_MENU_ITEMS;
    }
    if (revert) {
        system_menus[i].count = SYSTEM_MENU_ITEMS;
        return NULL;
    }
    return &system_menus[i];
}

int GetMenuItemCount(void *menu)
{
    return menu == NULL ? -1 : ((struct system_menu *)menu)->count;
}

int RemoveMenu(void *menu, unsigned position, unsigned flags)
{
    struct system_menu *m = menu;
    if (m == NULL || position >= (unsigned)m->count)
        return 0;
    m->count--;
    return 1;
}

/* 209's link view hides its panels' scroll bars natively after doing so through the controls' properties. Mono's
   Windows Forms draws scroll bars as its own child controls, with no native bar to show or hide: the properties
   already did it, so the call succeeds for any window. */
int ShowScrollBar(void *hwnd, int bar, int show)
{
    (void)bar;
    (void)show;
    return hwnd != NULL;
}

/* 152's OTDR graph loads its zoom and hand cursors from .cur files beside the program. Mono's Windows Forms sets a
   cursor handle on its X11 windows as an X cursor, so a readable cursor file (an icon directory of type 2 with at
   least one image) gives an X cursor of the server's cursor font (a cross hair: the files' images are not drawn);
   a missing or other file gives 0, as Windows does. The Windows path's backslashes are read as slashes. */
void *LoadCursorFromFile(const char *path)
{
    char name[4096];
    unsigned char header[6];
    unsigned long cursor = 0;
    size_t i;
    FILE *file;
    if (path == NULL || strlen(path) >= sizeof name)
        return NULL;
    for (i = 0; path[i] != 0; i++)
        name[i] = path[i] == '\\' ? '/' : path[i];
    name[i] = 0;
    if ((file = fopen(name, "rb")) == NULL)
        return NULL;
    if (fread(header, 1, sizeof header, file) == sizeof header && header[0] == 0 && header[1] == 0 && header[2] == 2
        && header[3] == 0 && (header[4] | header[5] << 8) > 0 && x_begin()) {
        cursor = x.CreateFontCursor(display, 34);
        x.Sync(display, 0);
        x_end();
    }
    fclose(file);
    return (void *)cursor;
}

/* 022's activity indicator (the Ethernet test applications' "wait" form) keeps and gives back the active window and
   the focus, and disables the program's windows while it shows. Mono's Windows Forms keeps its own active window,
   focus and enabled state, which it does not hand to X: no window is known active or focused here, a window is one
   X knows, and enabling one changes nothing outside the program's own forms. */
void *GetActiveWindow(void)
{
    return NULL;
}

void *GetFocus(void)
{
    return NULL;
}

void *SetActiveWindow(void *hwnd)
{
    return NULL;
}

void *SetFocus(void *hwnd)
{
    return NULL;
}

int IsWindow(void *hwnd)
{
    XWindowAttributes attributes;
    int known = 0;
    if (hwnd != NULL && x_begin()) {
        known = x.GetWindowAttributes(display, (XWindow)hwnd, &attributes) != 0;
        x_end();
    }
    return known;
}

int IsWindowEnabled(void *hwnd)
{
    return IsWindow(hwnd);
}

int EnableWindow(void *hwnd, int enable)
{
    return 0;
}

/* 072's on-screen keypads (KeypadButton) send their keys through SendInput to the focused control. Mono's Windows
   Forms reads its keys from X: each keyboard record becomes a key event of the XTest extension (libXtst.so.6, loaded
   at first use) on $DISPLAY, which the X server hands to the focused window, and Mono to its focused control. The
   virtual key is taken to the X key of its unshifted key symbol. A key-down is pressed and released at once (the
   callers send no key-up: on Windows the press alone types the key, while a key X keeps down would repeat), a key-up
   releases. Answers the number of records sent; a record of another kind, or whose key X has not, is not sent. */
#define INPUT_KEYBOARD 1
#define KEYEVENTF_KEYUP 0x0002
#define ERROR_NOT_SUPPORTED 50

typedef struct { uint16_t wVk, wScan; uint32_t dwFlags, time; uintptr_t dwExtraInfo; } KEYBDINPUT;
typedef struct { int32_t dx, dy; uint32_t mouseData, dwFlags, time; uintptr_t dwExtraInfo; } MOUSEINPUT;
typedef struct { uint32_t type; union { MOUSEINPUT mi; KEYBDINPUT ki; } u; } INPUT;

static unsigned long vk_keysym(unsigned vk)
{
    static const struct { unsigned vk; unsigned long keysym; } keys[] = {
        { 0x08, 0xFF08 /* BackSpace */ }, { 0x09, 0xFF09 /* Tab */ }, { 0x0D, 0xFF0D /* Return */ },
        { 0x1B, 0xFF1B /* Escape */ }, { 0x20, 0x0020 /* space */ }, { 0x23, 0xFF57 /* End */ },
        { 0x24, 0xFF50 /* Home */ }, { 0x25, 0xFF51 /* Left */ }, { 0x26, 0xFF52 /* Up */ },
        { 0x27, 0xFF53 /* Right */ }, { 0x28, 0xFF54 /* Down */ }, { 0x2E, 0xFFFF /* Delete */ },
        { 0x6B, 0xFFAB /* KP_Add */ }, { 0x6D, 0xFFAD /* KP_Subtract */ }, { 0x6E, 0xFFAE /* KP_Decimal */ },
    };
    size_t i;
    if ((vk >= '0' && vk <= '9'))
        return vk;
    if (vk >= 'A' && vk <= 'Z')
        return vk - 'A' + 'a';
    for (i = 0; i < sizeof keys / sizeof keys[0]; i++)
        if (keys[i].vk == vk)
            return keys[i].keysym;
    return 0;
}

unsigned SendInput(unsigned count, INPUT *inputs, int size)
{
    static int (*fake_key)(void *, unsigned, int, unsigned long);
    static unsigned char (*keysym_to_keycode)(void *, unsigned long);
    static int loaded;
    void *lib;
    unsigned i, sent = 0, keycode;
    INPUT *input;
    if (inputs == NULL || size != (int)sizeof(INPUT)) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (!x_begin()) {
        errno = ERROR_NOT_SUPPORTED;
        return 0;
    }
    if (!loaded) {
        loaded = 1;
        if ((lib = dlopen("libXtst.so.6", RTLD_LAZY)) != NULL)
            *(void **)&fake_key = dlsym(lib, "XTestFakeKeyEvent");
        if ((lib = dlopen("libX11.so.6", RTLD_LAZY)) != NULL)
            *(void **)&keysym_to_keycode = dlsym(lib, "XKeysymToKeycode");
    }
    for (i = 0; i < count && fake_key != NULL && keysym_to_keycode != NULL; i++) {
        input = (INPUT *)((char *)inputs + (size_t)i * size);
        if (input->type != INPUT_KEYBOARD || (keycode = keysym_to_keycode(display, vk_keysym(input->u.ki.wVk))) == 0)
            continue;
        if (!(input->u.ki.dwFlags & KEYEVENTF_KEYUP))
            fake_key(display, keycode, 1, 0);
        fake_key(display, keycode, 0, 0);
        sent++;
    }
    x_end();
    if (sent < count)
        errno = fake_key == NULL ? ERROR_NOT_SUPPORTED : ERROR_INVALID_PARAMETER;
    return sent;
}
