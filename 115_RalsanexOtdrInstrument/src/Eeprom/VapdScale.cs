/*
 * Unknown is 0, so an unset VapdScale field reads Unknown.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
  public enum VapdScale {
    Unknown,
    Low,
    High,
  }
}
