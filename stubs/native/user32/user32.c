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
