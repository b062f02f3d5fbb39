/*
 * Port types with explicit values: Otdr 0, LiveFiberTesting 1.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
    public enum PortType {
      Otdr = 0,
      LiveFiberTesting = 1,
    }
}
