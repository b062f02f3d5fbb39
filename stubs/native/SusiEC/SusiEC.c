/*
 * Stand-in for SusiEC.dll, the library of the platform's embedded controller, for the calls that
 * platform detection (192 Susi.cs, FTB200EC.cs) makes on the FTB-200v2 path. Opening the board
 * fails with a null handle and the version queries fail and leave their output untouched, so the
 * versions read from it stay at zero. ReadPlatformIdentification is not exported, so
 * FTB1EC.AreEepromServiceAvailable() reports that the platform is no FTB-1.
 * The controller's backlight level and its battery (the gas gauge at SMBus address 0x16 and the
 * calibration flag of the PMIC state register 0x14/0x02) are answered by the model at the end of
 * this file; every other register read fails.
 */
#include <unistd.h>
#include <stdint.h>

uint32_t DORLEREX_BoardOpen(uint32_t *handle)
{
	*handle = 0;
	return 0;
}

uint32_t DORLEREX_BoardClose(uint32_t handle)
{
	return 0;
}

uint32_t SusiGetBIOSVersion(uint32_t handle, uint8_t *major, uint8_t *minor)
{
	return 0;
}

uint32_t SusiGetECVersion(uint32_t handle, uint8_t *major, uint8_t *minor)
{
	return 0;
}


/*
 * The backlight level (percent), held by the controller while this process runs.
 */
static uint32_t backlight = 100;

void SetBacklightLevel(uint32_t percentage)
{
	backlight = percentage;
}

void GetBacklightLevel(uint32_t *percentage)
{
	*percentage = backlight;
}

/*
 * The inboard power meter's supply (FTB-1, 050): switched as asked; no meter answers on a serial
 * port here, so the toolbox finds none.
 */
static int ecMeter;

int SetECMeter(int state)
{
	ecMeter = state;
	return 1;
}

/*
 * The battery: the first supply of type "Battery" in POWER_SUPPLY_DIR (the layout of
 * /sys/class/power_supply that the kernel32 stand-in reads), whose "capacity" and "status" this
 * model writes, and the AC line of its "Mains" supply ("online"). With AC the battery charges and
 * reports "Charging", then "Full" at 100%. Setting the calibration flag (bit 6 of the state
 * register) makes the controller discharge the battery with AC present ("Discharging") down to 3%;
 * there it clears the flag, has learnt the battery's capacity (the gas gauge's maximum error drops
 * from 10% to 1%) and charges again. The controller discharges at SUSIEC_DISCHARGE_RATE and the
 * battery charges at SUSIEC_CHARGE_RATE percent per second (defaults 1 and 0.1). Without such a
 * battery the battery registers fail like the others.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <dirent.h>

static uint16_t state;
static uint16_t max_error = 10;
static double level = -1, last;

static int supply_file(const char *dir, const char *supply, const char *field, char *value, size_t size, const char *write)
{
	char path[1024];
	FILE *f;
	snprintf(path, sizeof path, "%s/%s/%s", dir, supply, field);
	f = fopen(path, write != NULL ? "w" : "r");
	if (f == NULL)
		return 0;
	if (write != NULL)
		fputs(write, f);
	else if (fgets(value, (int)size, f) == NULL)
		value[0] = 0;
	fclose(f);
	if (write == NULL)
		value[strcspn(value, "\n")] = 0;
	return 1;
}

/* Brings the battery up to now; 0 when POWER_SUPPLY_DIR holds no battery. */
static int battery_update(void)
{
	const char *dir = getenv("POWER_SUPPLY_DIR");
	const char *discharge_text = getenv("SUSIEC_DISCHARGE_RATE"), *charge_text = getenv("SUSIEC_CHARGE_RATE");
	double discharge = discharge_text != NULL ? atof(discharge_text) : 1, charge = charge_text != NULL ? atof(charge_text) : 0.1, now;
	char battery[256] = "", type[64], value[64], text[16];
	int ac = 0;
	struct timespec ts;
	DIR *d;
	struct dirent *entry;
	if (dir == NULL)
		dir = "/sys/class/power_supply";
	d = opendir(dir);
	while (d != NULL && (entry = readdir(d)) != NULL) {
		if (entry->d_name[0] == '.' || !supply_file(dir, entry->d_name, "type", type, sizeof type, NULL))
			continue;
		if (strcmp(type, "Mains") == 0 && supply_file(dir, entry->d_name, "online", value, sizeof value, NULL))
			ac = atoi(value) != 0;
		else if (strcmp(type, "Battery") == 0 && battery[0] == 0)
			snprintf(battery, sizeof battery, "%s", entry->d_name);
	}
	if (d != NULL)
		closedir(d);
	if (battery[0] == 0 || !supply_file(dir, battery, "capacity", value, sizeof value, NULL))
		return 0;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	now = ts.tv_sec + ts.tv_nsec / 1e9;
	/* A capacity written by someone else replaces the model's. */
	if (level < 0 || atoi(value) != (int)level)
		level = atoi(value);
	else if (state & 0x40) {
		level -= discharge * (now - last);
		if (level <= 3) {
			level = 3;
			state &= ~0x40;
			max_error = 1;
		}
	} else if (ac) {
		level += charge * (now - last);
		if (level > 100)
			level = 100;
	}
	last = now;
	snprintf(text, sizeof text, "%d\n", (int)level);
	supply_file(dir, battery, "capacity", NULL, 0, text);
	supply_file(dir, battery, "status", NULL, 0, (state & 0x40) || !ac ? "Discharging\n" : level >= 100 ? "Full\n" : "Charging\n");
	return 1;
}

/* Gas gauge words: 0x0C maximum error (%), 0x0D/0x0E state of charge (%), 0x16 battery status
   (bit 5 fully charged); PMIC 0x02: the state register. */
uint32_t ECSMBusReadWord(uint32_t handle, uint8_t channel, uint8_t address, uint8_t offset, uint16_t *data)
{
	if (channel != 2 || !battery_update())
		return 0;
	if (address == 0x14 && offset == 0x02)
		*data = state;
	else if (address == 0x16 && offset == 0x0C)
		*data = max_error;
	else if (address == 0x16 && (offset == 0x0D || offset == 0x0E))
		*data = (uint16_t)level;
	else if (address == 0x16 && offset == 0x16)
		*data = level >= 100 ? 0x20 : 0;
	else
		return 0;
	return 1;
}

uint32_t ECSMBusWriteWord(uint32_t handle, uint8_t channel, uint8_t address, uint8_t offset, uint16_t data)
{
	if (channel != 2 || address != 0x14 || offset != 0x02 || !battery_update())
		return 0;
	state = data;
	return 1;
}

/* The fiber inspection probe (073): it counts as connected while the file named by PROBE_IMAGE
   exists; its power settings are kept while the process runs. */
static uint32_t probePower, probeConverterPower;
int GetProbeConnexionStatus(uint32_t *status) { const char *image = getenv("PROBE_IMAGE"); *status = image != 0 && image[0] != 0 && access(image, F_OK) == 0; return 1; }
int SetProbePower(uint32_t s) { probePower = s; return 1; }
int GetProbePower(uint32_t *s) { *s = probePower; return 1; }
int SetProbeConverterPower(uint32_t s) { probeConverterPower = s; return 1; }
int GetProbeConverterPower(uint32_t *s) { *s = probeConverterPower; return 1; }

/*
 * Whether the platform starts when AC power is connected (the system settings' startup page, 129),
 * held by the controller while this process runs; off at first.
 */
static int autostart_on_ac;

void EnablePlatformAutoStartOnAC(int enable)
{
	autostart_on_ac = enable != 0;
}

void GetPlatformAutoStartOnAC(int *enable)
{
	*enable = autostart_on_ac;
}
