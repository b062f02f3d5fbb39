/* Stand-in for shfolder.dll under Mono on Linux: SHGetFolderPath for the all-users desktop
   (CSIDL_COMMON_DESKTOPDIRECTORY), which 127 USBDataMover cuts at its last backslash to find the
   shared documents folder. As on Windows, that folder is %PUBLIC%\Desktop: the environment
   variable PUBLIC, or /home/Public, then "\Desktop" (MONO_IOMAP=all reads the backslash as '/'). */
#include <stdlib.h>
#include <string.h>

#define CSIDL_COMMON_DESKTOPDIRECTORY 0x19
#define MAX_PATH 260
#define S_OK 0
#define E_INVALIDARG ((int)0x80070057)

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, int dwFlags, char *pszPath)
{
    const char *root = getenv("PUBLIC");
    if ((nFolder & 0xff) != CSIDL_COMMON_DESKTOPDIRECTORY || pszPath == NULL)
        return E_INVALIDARG;
    if (root == NULL || root[0] == '\0')
        root = "/home/Public";
    if (strlen(root) + strlen("\\Desktop") >= MAX_PATH)
        return E_INVALIDARG;
    strcpy(pszPath, root);
    strcat(pszPath, "\\Desktop");
    return S_OK;
}
