/*
 * Stand-in for SusiEC.dll, the library of the platform's embedded controller, for the calls that
 * platform detection (192 Susi.cs, FTB200EC.cs) makes on the FTB-200v2 path. No embedded
 * controller is present here: opening the board fails with a null handle, every query fails and
 * leaves its output untouched, so the versions read from it stay at zero. ReadPlatformIdentification
 * is not exported, so FTB1EC.AreEepromServiceAvailable() reports that the platform is no FTB-1.
 */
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

uint32_t ECSMBusReadWord(uint32_t handle, uint8_t channel, uint8_t address, uint8_t offset, uint16_t *data)
{
	return 0;
}
