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

/* The service control manager, for the service install of the system settings (129, ServiceInstaller):
   OpenSCManager, CreateService and CloseServiceHandle, with ANSI (UTF-8) names as Mono passes them.
   The services database is the directory in SERVICES_DIR (default /tmp/advapi32-services), one file a
   service named after it, holding its display name, type, start type and command line. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_SERVICE_EXISTS 1073
#define ERROR_INVALID_NAME 123
#define ERROR_ACCESS_DENIED 5

static int sc_manager;

static const char *services_dir(void)
{
    const char *dir = getenv("SERVICES_DIR");
    return dir != 0 && dir[0] != 0 ? dir : "/tmp/advapi32-services";
}

void *OpenSCManager(const char *machine, const char *database, int access)
{
    mkdir(services_dir(), 0755);
    return &sc_manager;
}

void *CreateService(void *manager, const char *name, const char *display_name, int access, int service_type,
                    int start_type, int error_control, const char *path, const char *load_order_group, int tag_id,
                    const char *dependencies, const char *start_name, const char *password)
{
    char file[4096];
    FILE *f;
    struct stat st;
    if (manager != &sc_manager) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (name == 0 || name[0] == 0 || strchr(name, '/') != 0 || path == 0) {
        errno = ERROR_INVALID_NAME;
        return 0;
    }
    snprintf(file, sizeof file, "%s/%s", services_dir(), name);
    if (stat(file, &st) == 0) {
        errno = ERROR_SERVICE_EXISTS;
        return 0;
    }
    f = fopen(file, "w");
    if (f == 0) {
        errno = ERROR_ACCESS_DENIED;
        return 0;
    }
    fprintf(f, "DisplayName=%s\nType=%d\nStart=%d\nImagePath=%s\n", display_name ? display_name : name, service_type, start_type, path);
    fclose(f);
    return strdup(name);
}

void CloseServiceHandle(void *handle)
{
    if (handle != 0 && handle != &sc_manager)
        free(handle);
}

/* The update manager's (132) check of a network package folder's credentials: this machine is in no Windows
   domain, so every logon is refused (ERROR_NO_SUCH_DOMAIN) and no token is handed back. */
#define ERROR_NO_SUCH_DOMAIN 1355

int LogonUserW(const WCHAR *user, const WCHAR *domain, const WCHAR *password, int logon_type, int provider, void **token_handle)
{
    errno = ERROR_NO_SUCH_DOMAIN;
    return 0;
}
