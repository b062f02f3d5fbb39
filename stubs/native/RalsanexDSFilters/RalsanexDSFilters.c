/* Stand-in for RalsanexDSFilters.dll, the instrument's native DirectShow filters, for the install
   helper 257 (RegisterDSFilters). No DirectShow is here to register the filters with: each call
   appends its name, as one line, to the file named by RALSANEX_DSFILTERS_RECORD (none when unset),
   and succeeds (S_OK). */
#include <stdio.h>
#include <stdlib.h>

static int record(const char *call)
{
    const char *path = getenv("RALSANEX_DSFILTERS_RECORD");
    if (path != 0 && path[0] != 0)
    {
        FILE *file = fopen(path, "a");
        if (file == 0)
            return (int)0x80004005; /* E_FAIL */
        fprintf(file, "%s\n", call);
        fclose(file);
    }
    return 0;
}

int DllRegisterServer(void)
{
    return record("DllRegisterServer");
}

int DllUnregisterServer(void)
{
    return record("DllUnregisterServer");
}
