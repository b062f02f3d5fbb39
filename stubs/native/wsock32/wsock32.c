/* Stand-in for wsock32.dll under Mono on Linux: the byte-order calls of the VNC connection table (035,
   050's VncConnetionState). Ports are 16-bit values in the low half of an int; the network order is
   big-endian. */
#include <stdint.h>

static int swap16(int value)
{
    const uint16_t probe = 1;
    uint16_t v = (uint16_t)value;
    if (*(const uint8_t *)&probe == 0)
        return v; /* big-endian host: already in network order */
    return (uint16_t)((v >> 8) | (v << 8));
}

int ntohs(int netshort)
{
    return swap16(netshort);
}

int htons(int hostshort)
{
    return swap16(hostshort);
}
