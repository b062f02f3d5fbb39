/* Stand-in for shell32.dll under Mono on Linux: the folder and file-information calls of the platform
   shell's Programs tab (035). A special folder is a directory named by the environment variable
   CSIDL_<number in hex> (e.g. CSIDL_17 for the common Programs folder); without it the folder does
   not exist (E_FAIL). File information reports the file's attributes, a file named *.lnk being a shell
   link (read by the ole32 stand-in's shell link object). A file's icon is a plain 32x32 square, an
   HICON as Mono's System.Drawing takes one on Unix: a libgdiplus bitmap (a Mono program's file holds
   no Win32 icon resources to extract). */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define E_FAIL ((int32_t)0x80004005)
#define MAX_PATH 260
#define SHGFI_ICON 0x100
#define PixelFormat32bppARGB 0x26200A
#define SHGFI_ATTRIBUTES 0x800
#define SFGAO_LINK 0x00010000u
#define SFGAO_FOLDER 0x20000000u
#define SFGAO_FILESYSTEM 0x40000000u

typedef uint16_t WCHAR;

typedef struct {
    void *icon;
    int32_t icon_index;
    uint32_t attributes;
    WCHAR display_name[MAX_PATH];
    WCHAR type_name[80];
} SHFILEINFOW;

int32_t SHGetFolderPathW(void *owner, int folder, void *token, uint32_t flags, WCHAR *path)
{
    char name[32];
    const char *dir;
    size_t i;
    snprintf(name, sizeof name, "CSIDL_%X", folder & 0xff);
    dir = getenv(name);
    if (path == NULL || dir == NULL || strlen(dir) >= MAX_PATH)
        return E_FAIL;
    for (i = 0; dir[i] != 0; i++)
        path[i] = (unsigned char)dir[i];
    path[i] = 0;
    return 0;
}

uintptr_t SHGetFileInfoW(const WCHAR *path, uint32_t file_attributes, SHFILEINFOW *info, uint32_t size, uint32_t flags)
{
    char narrow[4096];
    struct stat st;
    size_t i;
    if (path == NULL || info == NULL)
        return 0;
    for (i = 0; i < sizeof narrow - 1 && path[i] != 0; i++)
        narrow[i] = path[i] == '\\' ? '/' : (char)path[i];
    narrow[i] = 0;
    memset(info, 0, sizeof *info);
    if (stat(narrow, &st) != 0)
        return 0;
    if (flags & SHGFI_ATTRIBUTES)
        info->attributes = SFGAO_FILESYSTEM | (S_ISDIR(st.st_mode) ? SFGAO_FOLDER : 0)
            | (i > 4 && strcasecmp(narrow + i - 4, ".lnk") == 0 ? SFGAO_LINK : 0);
    if (flags & SHGFI_ICON) {
        static uint32_t pixels[32 * 32];
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        int (*create)(int, int, int, int, void *, void **) = gdiplus ? (int (*)(int, int, int, int, void *, void **))dlsym(gdiplus, "GdipCreateBitmapFromScan0") : NULL;
        for (i = 0; i < 32 * 32; i++)
            pixels[i] = i < 32 || i >= 31 * 32 || i % 32 == 0 || i % 32 == 31 ? 0xFF1F3F7Fu : 0xFFE0E8F0u;
        if (create == NULL || create(32, 32, 32 * 4, PixelFormat32bppARGB, pixels, &info->icon) != 0)
            return 0;
    }
    return 1;
}

/* The PCA operator form's icon (101): the icons of an executable are Win32 resources, which a Mono program's
   file does not hold here; none is extracted (0), and the form keeps its own icon. */
int ExtractIconExA(const char *file, int index, void **large, void **small, unsigned int count)
{
    return 0;
}

int ExtractIconEx(const char *file, int index, void **large, void **small, unsigned int count)
{
    return ExtractIconExA(file, index, large, small, count);
}
