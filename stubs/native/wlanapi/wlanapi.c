/* Stand-in for wlanapi.dll under Mono on Linux: the WLAN service calls of the Wi-Fi wrapper stand-in
   (stubs/Wlan) that 035's shell reads its Wi-Fi icon from. The interfaces are the machine's wireless
   interfaces (/sys/class/net/<name>/wireless); an interface whose operstate is "up" is connected, and
   its signal quality is the link quality of /proc/net/wireless (out of 70) as a percentage. */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_NOT_FOUND 1168
#define CURRENT_CONNECTION 7
#define STATE_CONNECTED 1
#define STATE_DISCONNECTED 4
#define MAX_INTERFACES 16

typedef struct { uint8_t guid[16]; uint16_t description[256]; int32_t state; } interface_info;
typedef struct { uint32_t count; uint32_t index; interface_info items[]; } interface_list;

typedef struct {
    int32_t state; int32_t mode; uint16_t profile[256];
    uint32_t ssid_length; uint8_t ssid[32]; int32_t bss_type; uint8_t bssid[8];
    int32_t phy_type; uint32_t phy_index; uint32_t signal_quality; uint32_t rx_rate; uint32_t tx_rate;
} connection_attributes;

/* Lists the wireless interfaces' names; returns their count. */
static int wireless_names(char names[][64])
{
    int count = 0;
    DIR *dir = opendir("/sys/class/net");
    struct dirent *entry;
    char path[512];
    struct stat st;
    if (dir == NULL)
        return 0;
    while ((entry = readdir(dir)) != NULL && count < MAX_INTERFACES) {
        if (entry->d_name[0] == '.' || strlen(entry->d_name) >= 64)
            continue;
        snprintf(path, sizeof path, "/sys/class/net/%s/wireless", entry->d_name);
        if (stat(path, &st) == 0)
            strcpy(names[count++], entry->d_name);
    }
    closedir(dir);
    return count;
}

static int is_up(const char *name)
{
    char path[512], state[32] = "";
    FILE *f;
    snprintf(path, sizeof path, "/sys/class/net/%s/operstate", name);
    f = fopen(path, "r");
    if (f == NULL)
        return 0;
    if (fgets(state, sizeof state, f) == NULL)
        state[0] = 0;
    fclose(f);
    return strncmp(state, "up", 2) == 0;
}

/* Link quality of /proc/net/wireless ("name: status link level noise ..."), as 0..100. */
static uint32_t quality(const char *name)
{
    char line[256], ifname[64];
    unsigned status;
    float link;
    FILE *f = fopen("/proc/net/wireless", "r");
    uint32_t result = 0;
    if (f == NULL)
        return 0;
    while (fgets(line, sizeof line, f) != NULL) {
        if (sscanf(line, " %63[^:]: %x %f", ifname, &status, &link) == 3 && strcmp(ifname, name) == 0) {
            result = link >= 70 ? 100 : (uint32_t)(link * 100 / 70);
            break;
        }
    }
    fclose(f);
    return result;
}

/* The interface's GUID: its name, zero-padded. */
static void name_guid(const char *name, uint8_t guid[16])
{
    memset(guid, 0, 16);
    memcpy(guid, name, strlen(name) < 16 ? strlen(name) : 16);
}

int WlanOpenHandle(uint32_t client_version, void *reserved, uint32_t *negotiated_version, void **client_handle)
{
    if (negotiated_version == NULL || client_handle == NULL)
        return ERROR_INVALID_PARAMETER;
    *negotiated_version = client_version < 2 ? client_version : 2;
    *client_handle = malloc(1);
    return 0;
}

int WlanCloseHandle(void *client_handle, void *reserved)
{
    free(client_handle);
    return 0;
}

void WlanFreeMemory(void *memory)
{
    free(memory);
}

int WlanEnumInterfaces(void *client_handle, void *reserved, interface_list **list)
{
    char names[MAX_INTERFACES][64];
    int count = wireless_names(names), i, c;
    interface_list *result;
    if (client_handle == NULL || list == NULL)
        return ERROR_INVALID_PARAMETER;
    result = calloc(1, sizeof *result + count * sizeof(interface_info));
    result->count = count;
    for (i = 0; i < count; i++) {
        name_guid(names[i], result->items[i].guid);
        for (c = 0; names[i][c] != 0; c++)
            result->items[i].description[c] = (uint8_t)names[i][c];
        result->items[i].state = is_up(names[i]) ? STATE_CONNECTED : STATE_DISCONNECTED;
    }
    *list = result;
    return 0;
}

int WlanQueryInterface(void *client_handle, const uint8_t *guid, int opcode, void *reserved, uint32_t *data_size, void **data, int *value_type)
{
    char names[MAX_INTERFACES][64];
    uint8_t candidate[16];
    int count = wireless_names(names), i;
    connection_attributes *attributes;
    if (client_handle == NULL || guid == NULL || data == NULL || opcode != CURRENT_CONNECTION)
        return ERROR_INVALID_PARAMETER;
    for (i = 0; i < count; i++) {
        name_guid(names[i], candidate);
        if (memcmp(candidate, guid, 16) == 0 && is_up(names[i])) {
            attributes = calloc(1, sizeof *attributes);
            attributes->state = STATE_CONNECTED;
            attributes->signal_quality = quality(names[i]);
            *data = attributes;
            if (data_size != NULL)
                *data_size = sizeof *attributes;
            if (value_type != NULL)
                *value_type = 0;
            return 0;
        }
    }
    return ERROR_NOT_FOUND;
}
