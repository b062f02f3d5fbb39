/*
 * Stand-in for the modem control lines of a serial port (DTR, RTS) on a pseudo terminal, which has
 * none: preloaded (LD_PRELOAD) by stubs/start-minitoolbox.sh, so that Mono's SerialPort opens the
 * pseudo terminal standing in for the FTB-1's inboard power meter port (050). A line request that
 * the terminal refuses as not a modem succeeds and reads no line set.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int result;
	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (real_ioctl == 0)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result < 0 && (errno == ENOTTY || errno == EINVAL)
		&& (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
