/* Stand-in for iphlpapi.dll under Mono on Linux: the IPv4 TCP connection table of the VNC badge (035,
   050's VncConnetionState), read from the kernel's /proc/net/tcp. Addresses and ports are given in
   network byte order and states with the MIB_TCP_STATE numbers, as Windows gives them. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_PARAMETER 87
#define MAX_ROWS 4096

typedef struct { uint32_t state, local_addr, local_port, remote_addr, remote_port; } MIB_TCPROW;

/* Linux TCP states (1..11, include/net/tcp_states.h) to MIB_TCP_STATE. */
static const uint32_t mib_state[] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9 };

static uint32_t network_port(unsigned port)
{
    const uint16_t probe = 1;
    if (*(const uint8_t *)&probe == 0)
        return port;
    return ((port >> 8) | (port << 8)) & 0xffff;
}

static int read_rows(MIB_TCPROW *rows, int max)
{
    char line[512];
    unsigned local_addr, local_port, remote_addr, remote_port, state;
    int count = 0;
    FILE *f = fopen("/proc/net/tcp", "r");
    if (f == NULL)
        return 0;
    while (fgets(line, sizeof line, f) != NULL) {
        if (sscanf(line, " %*d: %x:%x %x:%x %x", &local_addr, &local_port, &remote_addr, &remote_port, &state) != 5)
            continue;
        if (rows != NULL && count < max) {
            rows[count].state = state < sizeof mib_state / sizeof mib_state[0] ? mib_state[state] : 12;
            rows[count].local_addr = local_addr; /* printed from the network-order value */
            rows[count].local_port = network_port(local_port);
            rows[count].remote_addr = remote_addr;
            rows[count].remote_port = network_port(remote_port);
        }
        count++;
    }
    fclose(f);
    return count;
}

int GetTcpTable(void *table, uint32_t *size, int order)
{
    static MIB_TCPROW rows[MAX_ROWS];
    int count;
    uint32_t needed;
    if (size == NULL)
        return ERROR_INVALID_PARAMETER;
    count = read_rows(rows, MAX_ROWS);
    if (count > MAX_ROWS)
        count = MAX_ROWS;
    needed = 4 + count * sizeof(MIB_TCPROW);
    if (table == NULL || *size < needed) {
        *size = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }
    *(uint32_t *)table = (uint32_t)count;
    memcpy((char *)table + 4, rows, count * sizeof(MIB_TCPROW));
    *size = needed;
    return 0;
}
