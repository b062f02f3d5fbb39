/*
 * Enum of seven box types, implicitly numbered 0 to 6.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
  public enum BoxType {

    IQ,
    Iqs,

    Ftb,
    GO,

    Axs100,
    Axs200,
    Ftb1,
  }
}
