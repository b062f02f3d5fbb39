/* Stand-in for shlwapi.dll under Mono on Linux: PathCompactPathEx, which 127 USBDataMover uses to
   fit a folder path in its lists. A path that fits in cchMax characters (with the terminating
   null) is copied; a longer one keeps its start and its last element, joined by "...". */
#include <string.h>

int PathCompactPathEx(char *pszOut, const char *pszSrc, unsigned int cchMax, unsigned int dwFlags)
{
    size_t len, max, lastLen, head;
    const char *last, *slash, *backslash;

    if (pszOut == NULL || pszSrc == NULL || cchMax == 0)
        return 0;
    len = strlen(pszSrc);
    max = cchMax - 1;
    if (len <= max) {
        memcpy(pszOut, pszSrc, len + 1);
        return 1;
    }
    slash = strrchr(pszSrc, '/');
    backslash = strrchr(pszSrc, '\\');
    last = slash > backslash ? slash : backslash;
    last = last != NULL ? last : pszSrc;
    lastLen = strlen(last);
    if (lastLen + 3 > max) {
        /* Even the last element does not fit: it is cut and ends with "...". */
        size_t keep = max > 3 ? max - 3 : 0;
        memcpy(pszOut, last, keep);
        memcpy(pszOut + keep, "...", max - keep);
        pszOut[max] = '\0';
        return 1;
    }
    head = max - lastLen - 3;
    memcpy(pszOut, pszSrc, head);
    memcpy(pszOut + head, "...", 3);
    memcpy(pszOut + head + 3, last, lastLen + 1);
    return 1;
}
