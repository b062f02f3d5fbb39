/* Stand-in for msi.dll under Mono on Linux: the launcher's (062) check whether a shortcut is a Windows
   Installer (advertised) shortcut. No product is installed by Windows Installer here: no shortcut has
   an installer target and no component is installed. */
#include <stdint.h>

#define ERROR_FUNCTION_FAILED 1627
#define INSTALLSTATE_UNKNOWN (-1)

typedef uint16_t WCHAR;

unsigned MsiGetShortcutTargetW(const WCHAR *shortcut, WCHAR *product, WCHAR *feature, WCHAR *component)
{
    if (product != 0)
        product[0] = 0;
    if (feature != 0)
        feature[0] = 0;
    if (component != 0)
        component[0] = 0;
    return ERROR_FUNCTION_FAILED;
}

int MsiGetComponentPathW(const WCHAR *product, const WCHAR *component, WCHAR *path, uint32_t *size)
{
    return INSTALLSTATE_UNKNOWN;
}
