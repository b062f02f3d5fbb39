/*
 * Stand-in for irprops.cpl, the Bluetooth API of Windows, for the radio search of 050's Modules
 * page: the machine has no Bluetooth radio, so the search finds none.
 */
#include <stddef.h>

void *BluetoothFindFirstRadio(void *params, void **radio)
{
	*radio = NULL;
	return NULL;
}

int BluetoothFindRadioClose(void *find)
{
	return find != NULL;
}
