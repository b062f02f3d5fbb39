/* Stand-in for user32.dll under Mono on Linux: the window hook calls of 127 USBDataMover's
   CenterWindow. Mono's Windows Forms draws through X11 and creates no Win32 windows, so no CBT
   notification ever comes: a hook is recorded and handed back as a handle, and never called. */
#include <stdlib.h>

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
   Window enumeration reports no windows, so nothing is found to bring forward; shutting Windows
   down is refused (ERROR_PRIVILEGE_NOT_HELD). */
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

int RegisterHotKey(void *hwnd, int id, unsigned modifiers, unsigned vk)
{
    int i, free_slot = -1;
    for (i = 0; i < MAX_ENTRIES; i++) {
        if (hot_keys[i].used && hot_keys[i].modifiers == modifiers && hot_keys[i].vk == vk) {
            errno = ERROR_HOTKEY_ALREADY_REGISTERED;
            return 0;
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

/* No Win32 window receives messages here: nothing is handled and nothing is answered. */
intptr_t SendMessageA(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

intptr_t SendMessageTimeoutW(void *hwnd, int msg, intptr_t wParam, void *lParam, int flags, intptr_t timeout, intptr_t *result)
{
    if (result != NULL)
        *result = 0;
    return 0;
}

intptr_t SendMessageTimeoutA(void *hwnd, int msg, intptr_t wParam, void *lParam, int flags, intptr_t timeout, intptr_t *result)
{
    return SendMessageTimeoutW(hwnd, msg, wParam, lParam, flags, timeout, result);
}

int EnumChildWindows(void *parent, WNDENUMPROC proc, int lParam)
{
    return 1;
}

void *GetWindow(void *hwnd, int cmd)
{
    return NULL;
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
    return 0;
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

int IsWindowVisible(void *hwnd)
{
    return 0;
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
    return hwnd != NULL && iconic_slot(hwnd) >= 0;
}

int IsZoomed(void *hwnd)
{
    return 0;
}

/* SW_MINIMIZE (6), SW_SHOWMINIMIZED (2), SW_SHOWMINNOACTIVE (7) minimize; other commands restore. */
int ShowWindow(void *hwnd, int command)
{
    int was_visible = hwnd != NULL && !IsIconic(hwnd), slot;
    if (hwnd == NULL)
        return 0;
    if (command == 2 || command == 6 || command == 7) {
        if (iconic_slot(hwnd) < 0 && (slot = iconic_slot(NULL)) >= 0)
            iconic[slot] = hwnd;
    } else if ((slot = iconic_slot(hwnd)) >= 0) {
        iconic[slot] = NULL;
    }
    return was_visible;
}

int SetForegroundWindow(void *hwnd)
{
    if (hwnd == NULL)
        return 0;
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
