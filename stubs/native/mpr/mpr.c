/* Stand-in for mpr.dll under Mono on Linux: the update manager's (132) WNetGetUniversalName, which turns a path on a
   mapped network drive into its UNC form. No network drive is mapped on this machine, so every path is refused
   (ERROR_NOT_CONNECTED) and the buffer is left as it is. */
#include <stdint.h>

#define ERROR_NOT_CONNECTED 2250

uint32_t WNetGetUniversalNameA(const char *local_path, uint32_t info_level, void *buffer, uint32_t *buffer_size)
{
    return ERROR_NOT_CONNECTED;
}
