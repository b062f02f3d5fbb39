/* Stand-in for wininet.dll under Mono on Linux: InternetGetConnectedState, which 161's
   Utilities.IsConnectionAvailable asks (the reporting program's connection check, 010 and 166).
   As Windows does, it answers from this machine's network state: connected through a LAN
   (INTERNET_CONNECTION_LAN) while an interface other than the loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20

int InternetGetConnectedState(unsigned int *lpdwFlags, unsigned int dwReserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;

    (void)dwReserved;
    if (getifaddrs(&list) == 0) {
        for (item = list; item != NULL; item = item->ifa_next) {
            if ((item->ifa_flags & IFF_UP) && (item->ifa_flags & IFF_RUNNING) && !(item->ifa_flags & IFF_LOOPBACK)) {
                connected = 1;
                break;
            }
        }
        freeifaddrs(list);
    }
    if (lpdwFlags != NULL)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
