/*
 * Names four device memory kinds by fixed numeric codes, which skip 3.
 */
using Ralsanex.Otdr.PowerMeter;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    internal enum MemoryTypes
    {
        RAM = 1,
        EEPROM = 2,
        FLASH = 4,
        ROM = 5
    }
}
