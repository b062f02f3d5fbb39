/*
 * Seven resolution tables; Automatic is 0, the default field value.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
  public enum ResolutionTable {
    Automatic,
    Default128k,
    Default256k,
    PowerLevel1D,
    PowerLevel456E,
    PowerLevel2DAXS,
    PonMonitoring,
  }
}
