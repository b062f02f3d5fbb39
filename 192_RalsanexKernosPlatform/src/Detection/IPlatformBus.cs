/*
 * Abstracts the platform bus: it builds the platform manifest and reads or writes the platform
 * EEPROM data.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    interface IPlatformBus
    {
        PlatformManifest CreatePlatformManifest();
        object GetPlatformEeprom();
        void SetPlatformEeprom(object EepromData);
    }
}
