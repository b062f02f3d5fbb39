/*
 * Stand-in for the kernel32.dll calls that the RalleLix bus (185) and platform detection (192) make
 * under Mono on Linux, with a plain stand-in for the RalleLix bus driver behind "\\.\RalleLix".
 *
 * The driver stand-in reads the devices on the bus from the file named by the environment variable
 * RALLELIX_DEVICE (written by stubs/device from stubs/device/modules.txt), one line per device:
 *   card.link.unit.slot [register=value ...] eeprom-bytes-in-hex
 * Without that file the driver counts as not loaded. A device answers the driver's control codes
 * (register read/write, FIFO read/write) with the request layout of RalleLixDriver.cs: card, link,
 * unit, slot and one argument as little-endian ints, then the data bytes. Its identification EEPROM
 * is reached through the registers EPROM_DATA, EPROM_CTRL and EPROM_ADDRESS_LSB (185 eeprom/HostMemoryMap.cs);
 * writes stay in memory for the life of the process. No module firmware runs here: a FIFO read waits
 * its timeout and returns no data, FIFO writes are taken and dropped.
 * Serial ports (the GPS service, 100): "\\.\COMn" opens the terminal device $SERIAL_PORTS_DIR/COMn when that
 * variable is set (stubs/gps links its pseudo-terminal there), else /dev/ttyS<n-1>; the comm state, timeouts
 * and purges become termios settings, and a read waits its total timeout for the bytes asked.
 * Win32 errors are returned through errno, which Mono reads for SetLastError.
 */
#include <dlfcn.h>
#include <fcntl.h>
#include <poll.h>
#include <sys/file.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <time.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_ALREADY_EXISTS 183
#define ERROR_NOT_OWNER 288
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define WAIT_FAILED 0xFFFFFFFFu

#define IOCTL_READ_BYTE 0x222051u
#define IOCTL_WRITE_BYTE 0x222055u
#define IOCTL_READ_FIFO 0x2220C9u
#define IOCTL_WRITE_FIFO 0x2220CDu

#define REGISTER_COUNT 0x400
#define EEPROM_SIZE 4096
#define EPROM_DATA 0x309
#define EPROM_CTRL 0x30A
#define EPROM_ADDRESS_LSB 0x30B
#define EPROM_CTRL_ERROR 0x80
#define EPROM_CTRL_READ 0x20
#define EPROM_CTRL_REQ_BUSY 0x10

typedef uint16_t WCHAR;

/* ---- RalleLix bus driver ---- */

struct device {
	int card, link, unit, slot;
	uint8_t registers[REGISTER_COUNT];
	uint8_t eeprom[EEPROM_SIZE];
};

static struct device *devices;
static int device_count;
static int bus_loaded;
static pthread_mutex_t bus_lock = PTHREAD_MUTEX_INITIALIZER;
static char bus_handle; /* its address is the driver handle */

static int hex_value(char c)
{
	if (c >= '0' && c <= '9') return c - '0';
	if (c >= 'a' && c <= 'f') return c - 'a' + 10;
	if (c >= 'A' && c <= 'F') return c - 'A' + 10;
	return -1;
}

static void load_device_line(char *line)
{
	struct device d;
	char *token = strtok(line, " \t\r\n");
	if (token == NULL || token[0] == '#' ||
	    sscanf(token, "%d.%d.%d.%d", &d.card, &d.link, &d.unit, &d.slot) != 4)
		return;
	memset(d.registers, 0, sizeof d.registers);
	memset(d.eeprom, 0xFF, sizeof d.eeprom);
	while ((token = strtok(NULL, " \t\r\n")) != NULL) {
		char *equal = strchr(token, '=');
		if (equal != NULL) {
			long reg = strtol(token, NULL, 0), value = strtol(equal + 1, NULL, 0);
			if (reg >= 0 && reg < REGISTER_COUNT)
				d.registers[reg] = (uint8_t)value;
		} else {
			size_t i;
			for (i = 0; token[2 * i] && token[2 * i + 1] && i < EEPROM_SIZE; i++)
				d.eeprom[i] = (uint8_t)(hex_value(token[2 * i]) << 4 | hex_value(token[2 * i + 1]));
		}
	}
	devices = realloc(devices, (device_count + 1) * sizeof *devices);
	devices[device_count++] = d;
}

/* Reads the device file once; returns 0 when there is none. */
static int load_bus(void)
{
	pthread_mutex_lock(&bus_lock);
	if (!bus_loaded) {
		const char *path = getenv("RALLELIX_DEVICE");
		FILE *file = path ? fopen(path, "r") : NULL;
		if (file != NULL) {
			char *line = NULL;
			size_t size = 0;
			while (getline(&line, &size, file) != -1)
				load_device_line(line);
			free(line);
			fclose(file);
			bus_loaded = 1;
		}
	}
	pthread_mutex_unlock(&bus_lock);
	return bus_loaded;
}

static struct device *find_device(const int32_t *header)
{
	int i;
	for (i = 0; i < device_count; i++)
		if (devices[i].card == header[0] && devices[i].link == header[1] &&
		    devices[i].unit == header[2] && devices[i].slot == header[3])
			return &devices[i];
	return NULL;
}

static void write_register(struct device *d, int address, uint8_t value)
{
	if (address == EPROM_CTRL && (value & EPROM_CTRL_REQ_BUSY)) {
		int eeprom_address = (value & 0x0F) << 8 | d->registers[EPROM_ADDRESS_LSB];
		if (value & EPROM_CTRL_READ)
			d->registers[EPROM_DATA] = d->eeprom[eeprom_address];
		else
			d->eeprom[eeprom_address] = d->registers[EPROM_DATA];
		value &= (uint8_t)~(EPROM_CTRL_REQ_BUSY | EPROM_CTRL_ERROR);
	}
	d->registers[address] = value;
}

static int bus_control(uint32_t code, const uint8_t *in, uint32_t in_size, uint8_t *out, uint32_t out_size, uint32_t *returned)
{
	int32_t header[5];
	struct device *d;
	int result = 1;
	if (in == NULL || in_size < sizeof header) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	memcpy(header, in, sizeof header);
	*returned = 0;
	pthread_mutex_lock(&bus_lock);
	d = find_device(header);
	if (d == NULL) {
		pthread_mutex_unlock(&bus_lock);
		errno = ERROR_DEVICE_NOT_CONNECTED;
		return 0;
	}
	switch (code) {
	case IOCTL_READ_BYTE:
		if (out_size < 1 || header[4] < 0 || header[4] >= REGISTER_COUNT)
			result = 0;
		else {
			out[0] = d->registers[header[4]];
			*returned = 1;
		}
		break;
	case IOCTL_WRITE_BYTE:
		if (in_size < sizeof header + 1 || header[4] < 0 || header[4] >= REGISTER_COUNT)
			result = 0;
		else
			write_register(d, header[4], in[sizeof header]);
		break;
	case IOCTL_WRITE_FIFO:
		break;
	case IOCTL_READ_FIFO:
		pthread_mutex_unlock(&bus_lock);
		usleep((useconds_t)header[4] * 1000);
		return 1;
	default:
		result = 0;
	}
	pthread_mutex_unlock(&bus_lock);
	if (!result)
		errno = ERROR_INVALID_PARAMETER;
	return result;
}

/* ---- serial ports ---- */

#pragma pack(push, 1)
typedef struct {
	int32_t DCBlength, BaudRate, Bits1;
	int16_t wReserved, XonLim, XoffLim;
	uint8_t ByteSize, Parity, StopBits;
	char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
	int16_t wReserved2;
} DCB;
typedef struct { int32_t ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant, WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant; } COMMTIMEOUTS;
typedef struct { int32_t fBitFields, cbInQue, cbOutQue; } COMSTAT;
#pragma pack(pop)

#define SERIAL_PORTS 16
static struct serial { int fd; COMMTIMEOUTS timeouts; } serials[SERIAL_PORTS];

static struct serial *serial_of(void *handle)
{
	struct serial *s = handle;
	if (s >= serials && s < serials + SERIAL_PORTS && s->fd > 0)
		return s;
	errno = ERROR_INVALID_HANDLE;
	return NULL;
}

/* "\\.\COMn": the device of COMn, opened exclusively like a Win32 comm port. */
static void *open_serial(int number)
{
	char path[512];
	const char *dir = getenv("SERIAL_PORTS_DIR");
	int i, fd;
	if (dir != NULL)
		snprintf(path, sizeof path, "%s/COM%d", dir, number);
	else
		snprintf(path, sizeof path, "/dev/ttyS%d", number - 1);
	for (i = 0; i < SERIAL_PORTS && serials[i].fd > 0; i++)
		;
	fd = i < SERIAL_PORTS ? open(path, O_RDWR | O_NOCTTY) : -1;
	if (fd < 0) {
		errno = ERROR_FILE_NOT_FOUND;
		return (void *)(intptr_t)-1;
	}
	if (flock(fd, LOCK_EX | LOCK_NB) != 0) {
		close(fd);
		errno = ERROR_ACCESS_DENIED;
		return (void *)(intptr_t)-1;
	}
	serials[i].fd = fd;
	memset(&serials[i].timeouts, 0, sizeof serials[i].timeouts);
	return &serials[i];
}

static const struct { int baud; speed_t speed; } speeds[] = {
	{ 1200, B1200 }, { 2400, B2400 }, { 4800, B4800 }, { 9600, B9600 }, { 19200, B19200 },
	{ 38400, B38400 }, { 57600, B57600 }, { 115200, B115200 }
};

int GetCommState(void *handle, DCB *dcb)
{
	struct serial *s = serial_of(handle);
	struct termios t;
	size_t i;
	if (s == NULL || tcgetattr(s->fd, &t) != 0)
		return 0;
	memset(dcb, 0, sizeof *dcb);
	dcb->DCBlength = sizeof *dcb;
	for (i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
		if (cfgetispeed(&t) == speeds[i].speed)
			dcb->BaudRate = speeds[i].baud;
	dcb->ByteSize = (t.c_cflag & CSIZE) == CS7 ? 7 : 8;
	dcb->Parity = (t.c_cflag & PARENB) ? ((t.c_cflag & PARODD) ? 1 : 2) : 0;
	dcb->StopBits = (t.c_cflag & CSTOPB) ? 2 : 0;
	return 1;
}

/* Raw mode with the DCB's rate, data bits, parity (none, odd, even) and stop bits. */
int SetCommState(void *handle, DCB *dcb)
{
	struct serial *s = serial_of(handle);
	struct termios t;
	size_t i;
	if (s == NULL || tcgetattr(s->fd, &t) != 0)
		return 0;
	cfmakeraw(&t);
	for (i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
		if (dcb->BaudRate == speeds[i].baud)
			cfsetspeed(&t, speeds[i].speed);
	t.c_cflag = (t.c_cflag & ~(CSIZE | PARENB | PARODD | CSTOPB)) | CLOCAL | CREAD | (dcb->ByteSize == 7 ? CS7 : CS8);
	if (dcb->Parity == 1 || dcb->Parity == 2)
		t.c_cflag |= PARENB | (dcb->Parity == 1 ? PARODD : 0);
	if (dcb->StopBits == 2)
		t.c_cflag |= CSTOPB;
	return tcsetattr(s->fd, TCSANOW, &t) == 0;
}

/* Reads "baud=4800 parity=N data=8 stop=1". */
static int build_dcb(const char *def, DCB *dcb)
{
	char parity = 'N';
	int baud = 0, data = 8, stop = 1;
	if (sscanf(def, "baud=%d parity=%c data=%d stop=%d", &baud, &parity, &data, &stop) < 1) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	dcb->BaudRate = baud;
	dcb->Parity = strchr("NOEMS", parity) != NULL && parity ? (uint8_t)(strchr("NOEMS", parity) - "NOEMS") : 0;
	dcb->ByteSize = (uint8_t)data;
	dcb->StopBits = stop == 2 ? 2 : 0;
	return 1;
}

int BuildCommDCBA(const char *def, DCB *dcb)
{
	return build_dcb(def, dcb);
}

int BuildCommDCBW(const WCHAR *def, DCB *dcb)
{
	char text[128];
	size_t i;
	for (i = 0; i + 1 < sizeof text && def[i]; i++)
		text[i] = (char)def[i];
	text[i] = 0;
	return build_dcb(text, dcb);
}

int SetupComm(void *handle, uint32_t in_queue, uint32_t out_queue)
{
	return serial_of(handle) != NULL;
}

int SetCommTimeouts(void *handle, COMMTIMEOUTS *timeouts)
{
	struct serial *s = serial_of(handle);
	if (s == NULL)
		return 0;
	s->timeouts = *timeouts;
	return 1;
}

int ClearCommError(void *handle, uint32_t *errors, COMSTAT *stat)
{
	struct serial *s = serial_of(handle);
	int queued = 0;
	if (s == NULL)
		return 0;
	ioctl(s->fd, FIONREAD, &queued);
	if (errors)
		*errors = 0;
	if (stat) {
		memset(stat, 0, sizeof *stat);
		stat->cbInQue = queued;
	}
	return 1;
}

/* PURGE_RXCLEAR (8) and PURGE_TXCLEAR (4) drop the queued input and output. */
int PurgeComm(void *handle, uint32_t flags)
{
	struct serial *s = serial_of(handle);
	if (s == NULL)
		return 0;
	if (flags & 8)
		tcflush(s->fd, TCIFLUSH);
	if (flags & 4)
		tcflush(s->fd, TCOFLUSH);
	return 1;
}

/* Returns once the bytes asked have come or the total read timeout (constant + multiplier * size) has passed. */
int ReadFile(void *handle, uint8_t *buffer, uint32_t size, uint32_t *read_count, void *overlapped)
{
	struct serial *s = serial_of(handle);
	struct timespec now, end;
	uint32_t done = 0;
	long total;
	if (read_count)
		*read_count = 0;
	if (s == NULL)
		return 0;
	total = s->timeouts.ReadTotalTimeoutConstant + (long)s->timeouts.ReadTotalTimeoutMultiplier * size;
	clock_gettime(CLOCK_MONOTONIC, &end);
	end.tv_sec += total / 1000;
	end.tv_nsec += (total % 1000) * 1000000L;
	if (end.tv_nsec >= 1000000000L) {
		end.tv_sec++;
		end.tv_nsec -= 1000000000L;
	}
	while (done < size) {
		struct pollfd p = { s->fd, POLLIN, 0 };
		long left;
		ssize_t n;
		clock_gettime(CLOCK_MONOTONIC, &now);
		left = (end.tv_sec - now.tv_sec) * 1000 + (end.tv_nsec - now.tv_nsec) / 1000000L;
		if (left <= 0 || poll(&p, 1, (int)left) <= 0)
			break;
		n = read(s->fd, buffer + done, size - done);
		if (n <= 0) {
			if (read_count)
				*read_count = done;
			errno = ERROR_DEVICE_NOT_CONNECTED;
			return 0;
		}
		done += (uint32_t)n;
	}
	if (read_count)
		*read_count = done;
	return 1;
}

/* ---- files and handles ---- */

static void *open_file(int is_bus)
{
	if (is_bus && load_bus())
		return &bus_handle;
	errno = ERROR_FILE_NOT_FOUND;
	return (void *)(intptr_t)-1;
}

/* Only the bus driver's device and the serial ports exist; every other file or device is not found. */
void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
	int number;
	char end;
	if (name != NULL && sscanf(name, "\\\\.\\COM%d%c", &number, &end) == 1 && number > 0)
		return open_serial(number);
	return open_file(name != NULL && strcmp(name, "\\\\.\\RalleLix") == 0);
}

void *CreateFileW(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *template_file)
{
	char text[64];
	size_t i;
	for (i = 0; name != NULL && i + 1 < sizeof text && name[i]; i++)
		text[i] = (char)name[i];
	text[i] = 0;
	return CreateFileA(name != NULL && name[i] == 0 ? text : NULL, access, share, security, disposition, flags, template_file);
}

int CloseHandle(void *handle)
{
	struct serial *s = serial_of(handle);
	if (s != NULL) {
		close(s->fd);
		s->fd = 0;
	}
	return 1;
}

int DeviceIoControl(void *device, uint32_t code, void *in, uint32_t in_size, void *out, uint32_t out_size, uint32_t *returned, void *overlapped)
{
	uint32_t ignored;
	if (device != &bus_handle) {
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	return bus_control(code, in, in_size, out, out_size, returned ? returned : &ignored);
}

/*
 * ---- named mutexes, owned by the threads of this process; their names are seen by every process:
 * a name is held by a shared lock on a file of /dev/shm while the process lives ----
 */

struct mutex {
	WCHAR name[128];
	pthread_t owner;
	unsigned count;
	struct mutex *next;
};

/* Whether another process holds the name: it does when no exclusive lock can be had on the name's file. */
static int held_elsewhere(const WCHAR *name)
{
	char path[1024] = "/dev/shm/kernel32-mutex-";
	size_t at = strlen(path), i;
	int fd, held;
	for (i = 0; name[i] && i < 127; i++)
		at += sprintf(path + at, name[i] < 128 && name[i] != '/' ? "%c" : "%%%04x", name[i]);
	fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
	if (fd < 0)
		return 0;
	held = flock(fd, LOCK_EX | LOCK_NB) != 0;
	flock(fd, LOCK_SH);
	return held;
}

static struct mutex *mutexes;
static pthread_mutex_t mutex_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t mutex_released = PTHREAD_COND_INITIALIZER;

static int available(struct mutex *m)
{
	return m->count == 0 || pthread_equal(m->owner, pthread_self());
}

static void take(struct mutex *m)
{
	m->owner = pthread_self();
	m->count++;
}

static int same_name(const WCHAR *a, const WCHAR *b)
{
	size_t i;
	for (i = 0; i < 127 && a[i] == b[i]; i++)
		if (a[i] == 0)
			return 1;
	return i == 127;
}

void *CreateMutexW(void *security, int initial_owner, const WCHAR *name)
{
	struct mutex *m = NULL;
	int existed = 0;
	pthread_mutex_lock(&mutex_lock);
	if (name != NULL)
		for (m = mutexes; m != NULL && !same_name(m->name, name); m = m->next)
			;
	if (m == NULL) {
		size_t i;
		m = calloc(1, sizeof *m);
		for (i = 0; name != NULL && name[i] && i < 127; i++)
			m->name[i] = name[i];
		m->next = mutexes;
		mutexes = m;
		existed = name != NULL && held_elsewhere(name);
	} else
		existed = 1;
	if (initial_owner)
		take(m);
	pthread_mutex_unlock(&mutex_lock);
	errno = existed ? ERROR_ALREADY_EXISTS : 0;
	return m;
}

/* The ANSI form (192's platform EEPROM lock): the name widened, as CreateMutexW takes it. */
void *CreateMutexA(void *security, int initial_owner, const char *name)
{
	WCHAR wide[128];
	size_t i;
	for (i = 0; name != NULL && name[i] && i < 127; i++)
		wide[i] = (unsigned char)name[i];
	wide[i] = 0;
	return CreateMutexW(security, initial_owner, name != NULL ? wide : NULL);
}

/* A handle that no CreateMutex gave (a null one too) fails with ERROR_INVALID_HANDLE, as on Windows. */
int ReleaseMutex(void *handle)
{
	struct mutex *m;
	pthread_mutex_lock(&mutex_lock);
	for (m = mutexes; m != NULL && m != handle; m = m->next)
		;
	if (m == NULL) {
		pthread_mutex_unlock(&mutex_lock);
		errno = ERROR_INVALID_HANDLE;
		return 0;
	}
	if (m->count == 0 || !pthread_equal(m->owner, pthread_self())) {
		pthread_mutex_unlock(&mutex_lock);
		errno = ERROR_NOT_OWNER;
		return 0;
	}
	m->count--;
	pthread_cond_broadcast(&mutex_released);
	pthread_mutex_unlock(&mutex_lock);
	return 1;
}

/* Every caller waits without time limit (INFINITE), so the timeout is not used. */
uint32_t WaitForMultipleObjects(uint32_t count, void **handles, int wait_all, uint32_t milliseconds)
{
	uint32_t i, index = WAIT_FAILED;
	pthread_mutex_lock(&mutex_lock);
	while (index == WAIT_FAILED) {
		uint32_t free_count = 0;
		for (i = 0; i < count; i++)
			if (available(handles[i])) {
				free_count++;
				if (!wait_all && index == WAIT_FAILED)
					index = i;
			}
		if (wait_all && free_count == count)
			index = 0;
		if (index == WAIT_FAILED)
			pthread_cond_wait(&mutex_released, &mutex_lock);
	}
	for (i = 0; i < count; i++)
		if (wait_all || i == index)
			take(handles[i]);
	pthread_mutex_unlock(&mutex_lock);
	return index;
}

uint32_t WaitForSingleObject(void *handle, uint32_t milliseconds)
{
	return WaitForMultipleObjects(1, &handle, 1, milliseconds);
}

/* ---- libraries: "Name.dll" is looked up as libName.so on the library path ---- */

void *LoadLibraryA(const char *name)
{
	char file[256];
	size_t length = strlen(name);
	void *library;
	if (length > 4 && strcasecmp(name + length - 4, ".dll") == 0)
		length -= 4;
	snprintf(file, sizeof file, "lib%.*s.so", (int)length, name);
	library = dlopen(file, RTLD_NOW);
	if (library == NULL)
		errno = ERROR_MOD_NOT_FOUND;
	return library;
}

void *GetProcAddress(void *library, const char *name)
{
	return dlsym(library, name);
}

int FreeLibrary(void *library)
{
	return dlclose(library) == 0;
}

/*
 * The shell's (035) and the battery indicator's (043) calls: process and thread ids, the user's
 * locale, memory, the volume serial number and the power status.
 */
#include <locale.h>
#include <sys/statvfs.h>
#include <sys/sysinfo.h>
#include <sys/syscall.h>

void *GetCurrentProcess(void)
{
    return (void *)(intptr_t)-1; /* the pseudo handle of the calling process */
}

uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)syscall(SYS_gettid);
}

/* The LCID of the user's language (LANG, e.g. "fr_CA.UTF-8"), by its primary language; English otherwise. */
int GetUserDefaultLCID(void)
{
    static const struct { const char *language; int lcid; } languages[] = {
        { "cs", 0x0405 }, { "de", 0x0407 }, { "en", 0x0409 }, { "fr", 0x040c }, { "hu", 0x040e }, { "it", 0x0410 },
        { "ko", 0x0412 }, { "pl", 0x0415 }, { "ru", 0x0419 }, { "sv", 0x041d }, { "pt", 0x0816 }, { "es", 0x0c0a },
        { "zh", 0x0804 }, { "ja", 0x0411 }
    };
    const char *lang = getenv("LANG");
    size_t i;
    for (i = 0; lang != NULL && i < sizeof languages / sizeof languages[0]; i++)
        if (strncmp(lang, languages[i].language, 2) == 0)
            return languages[i].lcid;
    return 0x0409;
}

/* No locale value is kept beside the culture's own data: the call fails with ERROR_INVALID_FLAGS. */
int GetLocaleInfoW(uint32_t locale, uint32_t type, WCHAR *data, int size)
{
    errno = 1004;
    return 0;
}

/* The volume holding the root directory: its file system id as serial number, "ext"-style limits. */
int GetVolumeInformationW(const WCHAR *root, WCHAR *name, uint32_t name_size, uint32_t *serial, uint32_t *max_component,
                          uint32_t *flags, WCHAR *fs_name, uint32_t fs_name_size)
{
    struct statvfs st;
    if (statvfs("/", &st) != 0) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (name != NULL && name_size > 0)
        name[0] = 0;
    if (serial != NULL)
        *serial = (uint32_t)st.f_fsid;
    if (max_component != NULL)
        *max_component = (uint32_t)st.f_namemax;
    if (flags != NULL)
        *flags = 0x3; /* case sensitive, case preserved */
    if (fs_name != NULL && fs_name_size > 0)
        fs_name[0] = 0;
    return 1;
}

typedef struct {
    uint32_t length, memory_load;
    uint64_t total_phys, avail_phys, total_page_file, avail_page_file, total_virtual, avail_virtual, avail_extended_virtual;
} MEMORYSTATUSEX;

int GlobalMemoryStatusEx(MEMORYSTATUSEX *status)
{
    struct sysinfo info;
    if (status == NULL || sysinfo(&info) != 0) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    status->total_phys = (uint64_t)info.totalram * info.mem_unit;
    status->avail_phys = (uint64_t)info.freeram * info.mem_unit;
    status->total_page_file = status->total_phys + (uint64_t)info.totalswap * info.mem_unit;
    status->avail_page_file = status->avail_phys + (uint64_t)info.freeswap * info.mem_unit;
    status->total_virtual = status->total_phys;
    status->avail_virtual = status->avail_phys;
    status->avail_extended_virtual = 0;
    status->memory_load = status->total_phys == 0 ? 0 : (uint32_t)(100 - status->avail_phys * 100 / status->total_phys);
    return 1;
}

/*
 * The power status of the power supplies in POWER_SUPPLY_DIR (default /sys/class/power_supply, the
 * kernel's layout): a "Mains" supply's "online" gives the AC line, a "Battery" supply's "capacity"
 * and "status" give the battery (High above 66%, Low below 33%, Critical below 5%, Charging).
 */
typedef struct { uint8_t ac_line, battery_flag, life_percent, reserved; int32_t life_time, full_life_time; } SYSTEM_POWER_STATUS;

static int read_supply(const char *dir, const char *supply, const char *field, char *value, size_t size)
{
    char path[1024];
    FILE *f;
    snprintf(path, sizeof path, "%s/%s/%s", dir, supply, field);
    f = fopen(path, "r");
    if (f == NULL)
        return 0;
    if (fgets(value, (int)size, f) == NULL)
        value[0] = 0;
    fclose(f);
    value[strcspn(value, "\n")] = 0;
    return 1;
}

#include <dirent.h>

int GetSystemPowerStatus(SYSTEM_POWER_STATUS *status)
{
    const char *dir = getenv("POWER_SUPPLY_DIR");
    DIR *d;
    struct dirent *entry;
    char type[64], value[64];
    int battery = 0, ac = -1, percent = 0;
    if (status == NULL) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (dir == NULL)
        dir = "/sys/class/power_supply";
    memset(status, 0, sizeof *status);
    status->life_time = status->full_life_time = -1;
    d = opendir(dir);
    while (d != NULL && (entry = readdir(d)) != NULL) {
        if (entry->d_name[0] == '.' || !read_supply(dir, entry->d_name, "type", type, sizeof type))
            continue;
        if (strcmp(type, "Mains") == 0 && read_supply(dir, entry->d_name, "online", value, sizeof value))
            ac = atoi(value) != 0;
        else if (strcmp(type, "Battery") == 0 && !battery && read_supply(dir, entry->d_name, "capacity", value, sizeof value)) {
            battery = 1;
            percent = atoi(value);
            if (read_supply(dir, entry->d_name, "status", value, sizeof value) && strcmp(value, "Charging") == 0)
                status->battery_flag |= 0x08;
        }
    }
    if (d != NULL)
        closedir(d);
    if (!battery) {
        status->ac_line = ac == 0 ? 0 : 1;
        status->battery_flag = 0x80; /* no system battery */
        status->life_percent = 255;
        return 1;
    }
    status->ac_line = ac < 0 ? 255 : (uint8_t)ac;
    status->life_percent = (uint8_t)percent;
    if (percent > 66)
        status->battery_flag |= 0x01;
    else if (percent < 5)
        status->battery_flag |= 0x02 | 0x04;
    else if (percent < 33)
        status->battery_flag |= 0x02;
    return 1;
}

/* ---- free disk space: 127 USBDataMover's MoveView asks it after an unexpected error ---- */
#include <sys/statvfs.h>

/* Answered from statvfs of the folder; backslashes are read as '/'. */
int GetDiskFreeSpaceEx(const char *directoryName, long long *freeBytesAvailable, long long *totalBytes, long long *totalFreeBytes)
{
    char path[4096];
    struct statvfs st;
    size_t i;

    if (directoryName == NULL || strlen(directoryName) >= sizeof path)
        return 0;
    for (i = 0; directoryName[i] != '\0'; i++)
        path[i] = directoryName[i] == '\\' ? '/' : directoryName[i];
    path[i] = '\0';
    if (statvfs(path, &st) != 0)
        return 0;
    *freeBytesAvailable = (long long)st.f_bavail * st.f_frsize;
    *totalBytes = (long long)st.f_blocks * st.f_frsize;
    *totalFreeBytes = (long long)st.f_bfree * st.f_frsize;
    return 1;
}

/* ---- execution state: 084 battery calibration keeps the system and display awake during a cycle ---- */

/* No power manager suspends this system: the state is kept and the previous one returned. */
uint32_t SetThreadExecutionState(uint32_t flags)
{
    static uint32_t execution_state = 0x80000000; /* ES_CONTINUOUS */
    uint32_t previous = execution_state;
    execution_state = flags;
    return previous;
}

/*
 * The time stamps of the Ethernet test summary (015): the UTC time as a SYSTEMTIME, and a SYSTEMTIME as a FILETIME
 * (100 ns intervals since 1601-01-01 UTC).
 */
typedef struct { uint16_t year, month, day_of_week, day, hour, minute, second, milliseconds; } SYSTEMTIME;
typedef struct { uint32_t low, high; } FILETIME;

void GetSystemTime(SYSTEMTIME *time_out)
{
    struct timespec now;
    struct tm utc;
    clock_gettime(CLOCK_REALTIME, &now);
    gmtime_r(&now.tv_sec, &utc);
    time_out->year = (uint16_t)(utc.tm_year + 1900);
    time_out->month = (uint16_t)(utc.tm_mon + 1);
    time_out->day_of_week = (uint16_t)utc.tm_wday;
    time_out->day = (uint16_t)utc.tm_mday;
    time_out->hour = (uint16_t)utc.tm_hour;
    time_out->minute = (uint16_t)utc.tm_min;
    time_out->second = (uint16_t)utc.tm_sec;
    time_out->milliseconds = (uint16_t)(now.tv_nsec / 1000000);
}

int SystemTimeToFileTime(const SYSTEMTIME *time_in, FILETIME *file_time)
{
    struct tm utc = { 0 };
    int64_t seconds;
    uint64_t intervals;
    if (time_in->month < 1 || time_in->month > 12 || time_in->day < 1 || time_in->day > 31 || time_in->year < 1601
        || time_in->hour > 23 || time_in->minute > 59 || time_in->second > 59 || time_in->milliseconds > 999) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    utc.tm_year = time_in->year - 1900;
    utc.tm_mon = time_in->month - 1;
    utc.tm_mday = time_in->day;
    utc.tm_hour = time_in->hour;
    utc.tm_min = time_in->minute;
    utc.tm_sec = time_in->second;
    seconds = (int64_t)timegm(&utc) + 11644473600LL;
    intervals = (uint64_t)seconds * 10000000ULL + (uint64_t)time_in->milliseconds * 10000ULL;
    file_time->low = (uint32_t)intervals;
    file_time->high = (uint32_t)(intervals >> 32);
    return 1;
}
