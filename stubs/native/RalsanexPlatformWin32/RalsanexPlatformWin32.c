/*
 * Stand-in for RalsanexPlatformWin32.dll, the instrument's native platform library, for the
 * software-option calls of 055 (Ralsanex.OptionsManager) and 111 (PlatformOptionsInformation).
 * The library validates the vendor's signed option key files and writes the option bits they grant;
 * the stand-in validates no key: pft_GetKeySize, pft_GetOptionTokens and pft_ActivateOption refuse
 * every key file (pft_SOfail), so no option is ever granted through it.
 * pft_GetSerialNumber gives the serial number that a key file names on its first line (at most
 * 20 bytes), for the callers' serial-number match; a missing file gives an empty serial.
 * The option queries read the option bits (bytes 47 to 54) of the identification EEPROM of the
 * device on the RalleLix bus named by RALLELIX_DEVICE (the file stubs/native/kernel32 serves:
 * "card.link.unit.slot [register=value ...] eeprom-bytes-in-hex"); the platform is at 0.0.0.15.
 * Strings come as UTF-16 (CharSet.Unicode); errors go through errno, which Mono reads for SetLastError.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

enum pft_EResult { pft_success = 0, pft_invalidArgument = 2, pft_SOfail = 13 };

#define OPTIONS_FIELD 47
#define OPTIONS_BYTES 8

/* UTF-16 path to UTF-8. */
static void to_utf8(const WCHAR *in, char *out, size_t size)
{
	size_t n = 0;
	for (; in != NULL && *in && n + 4 < size; in++) {
		unsigned c = *in;
		if (c < 0x80) {
			out[n++] = (char)c;
		} else if (c < 0x800) {
			out[n++] = (char)(0xC0 | c >> 6);
			out[n++] = (char)(0x80 | (c & 0x3F));
		} else {
			out[n++] = (char)(0xE0 | c >> 12);
			out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
			out[n++] = (char)(0x80 | (c & 0x3F));
		}
	}
	out[n] = 0;
}

void pft_GetSerialNumber(const WCHAR *fileName, uint8_t *serialNumber)
{
	char path[4096], line[64];
	FILE *file;
	size_t n = 0;
	to_utf8(fileName, path, sizeof path);
	memset(serialNumber, 0, 20);
	file = fopen(path, "r");
	if (file == NULL) {
		errno = 2; /* ERROR_FILE_NOT_FOUND */
		return;
	}
	if (fgets(line, sizeof line, file) != NULL)
		while (n < 20 && line[n] && line[n] != '\r' && line[n] != '\n') {
			serialNumber[n] = (uint8_t)line[n];
			n++;
		}
	fclose(file);
	errno = 0;
}

int32_t pft_GetKeySize(const WCHAR *keyFilePath, int32_t *size)
{
	*size = 0;
	errno = 0;
	return pft_SOfail;
}

int32_t pft_GetOptionTokens(const WCHAR *keyFilePath, uint8_t *optionTokens)
{
	errno = 0;
	return pft_SOfail;
}

int32_t pft_ActivateOption(int32_t card, int32_t link, int32_t unit, int32_t slot,
                           const WCHAR *keyFilePath, const uint8_t *validOptions)
{
	errno = 0;
	return pft_SOfail;
}

/* Option bit of the device at card.link.unit.slot, from the device file; -1 when it is not there. */
static int option_bit(int card, int link, int unit, int slot, int optionIndex)
{
	const char *path = getenv("RALLELIX_DEVICE");
	FILE *file = path ? fopen(path, "r") : NULL;
	char *line = NULL, *hex = NULL;
	size_t size = 0;
	int result = -1;
	if (file == NULL || optionIndex < 0 || optionIndex >= OPTIONS_BYTES * 8)
		goto done;
	while (result < 0 && getline(&line, &size, file) != -1) {
		int c, l, u, s;
		char *token = strtok(line, " \t\r\n");
		if (token == NULL || sscanf(token, "%d.%d.%d.%d", &c, &l, &u, &s) != 4 ||
		    c != card || l != link || u != unit || s != slot)
			continue;
		while ((token = strtok(NULL, " \t\r\n")) != NULL)
			if (strchr(token, '=') == NULL)
				hex = token;
		if (hex != NULL && strlen(hex) >= 2 * (OPTIONS_FIELD + OPTIONS_BYTES)) {
			char byte[3] = { 0 };
			memcpy(byte, hex + 2 * (OPTIONS_FIELD + optionIndex / 8), 2);
			result = (int)(strtol(byte, NULL, 16) >> (optionIndex % 8) & 1);
		} else {
			result = 0;
		}
	}
done:
	free(line);
	if (file != NULL)
		fclose(file);
	return result;
}

int32_t pft_IsOptionActivated(int32_t card, int32_t link, int32_t unit, int32_t slot,
                              int32_t optionIndex, uint8_t *activated)
{
	int bit = option_bit(card, link, unit, slot, optionIndex);
	*activated = bit > 0;
	errno = 0;
	return bit < 0 ? pft_invalidArgument : pft_success;
}

int32_t pft_IsPlatformOptionActivated(int32_t index, uint8_t *activated)
{
	return pft_IsOptionActivated(0, 0, 0, 15, index, activated);
}
