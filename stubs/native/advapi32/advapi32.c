/* Stand-in for advapi32.dll under Mono on Linux: the shutdown-privilege calls the platform shell (035)
   makes before ExitWindowsEx. The process token is a handle to the process's own state; the only
   privilege known is SeShutdownPrivilege, which the process is not granted (ERROR_NOT_ALL_ASSIGNED). */
#include <errno.h>
#include <stdint.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_NO_SUCH_PRIVILEGE 1313
#define ERROR_NOT_ALL_ASSIGNED 1300
#define SHUTDOWN_LUID 19

typedef uint16_t WCHAR;

static int token;

int OpenProcessToken(void *process, uint32_t access, void **token_handle)
{
    if (token_handle == 0) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    *token_handle = &token;
    return 1;
}

int LookupPrivilegeValueW(const WCHAR *system, const WCHAR *name, int64_t *luid)
{
    static const char shutdown[] = "SeShutdownPrivilege";
    int i;
    for (i = 0; name != 0 && shutdown[i] != 0 && name[i] == (WCHAR)shutdown[i]; i++)
        ;
    if (name == 0 || shutdown[i] != 0 || name[i] != 0) {
        errno = ERROR_NO_SUCH_PRIVILEGE;
        return 0;
    }
    *luid = SHUTDOWN_LUID;
    return 1;
}

/* The call succeeds but assigns nothing, as Windows answers for a privilege the token lacks. */
int AdjustTokenPrivileges(void *token_handle, int disable_all, void *new_state, uint32_t length, void *previous, uint32_t *returned)
{
    if (token_handle != &token) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    errno = ERROR_NOT_ALL_ASSIGNED;
    return 1;
}
