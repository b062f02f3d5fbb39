/* Stand-in for Usb28xxBDA.dll, the USB 28xx video grabber's BDA driver library, for the probe's capture
   button that the fiber scope (073) polls. The button is down while the file named by PROBE_BUTTON exists
   (e.g. `touch $PROBE_BUTTON` presses it, `rm $PROBE_BUTTON` releases it). */
#include <stdlib.h>
#include <unistd.h>

int Usb28xxBDA_GetButtonState(void)
{
    const char *button = getenv("PROBE_BUTTON");
    return button != 0 && button[0] != 0 && access(button, F_OK) == 0;
}
