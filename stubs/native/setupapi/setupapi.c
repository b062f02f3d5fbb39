/*
 * Stand-in for setupapi.dll, for the calls that the USB module bus of platform detection
 * (192 SafeNativeMethods.GetUsbDevices) makes: no USB module is attached here, so the device
 * list of any interface class is empty.
 */
#include <errno.h>
#include <stdint.h>

#define ERROR_NO_MORE_ITEMS 259

static char device_list; /* its address is the handle of the (empty) device list */

void *SetupDiGetClassDevsA(const void *class_guid, const char *enumerator, void *parent, uint32_t flags)
{
	return &device_list;
}

int SetupDiEnumDeviceInterfaces(void *list, void *device_info, const void *class_guid, uint32_t index, void *interface_data)
{
	errno = ERROR_NO_MORE_ITEMS;
	return 0;
}

int SetupDiDestroyDeviceInfoList(void *list)
{
	return 1;
}
