/*
 * Internal contract for types that write themselves through an EepromBinaryWriter.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
  interface IEepromBinarySave {
    void Write(EepromBinaryWriter writer);
  }
}
