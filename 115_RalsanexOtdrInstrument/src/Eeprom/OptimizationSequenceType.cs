/*
 * Two optimization sequences, StartSafeThenOptimize being the default value 0.
 */
namespace Ralsanex.Otdr.Instrument.Eeprom {
    public enum OptimizationSequenceType {
      StartSafeThenOptimize,
      Start10KmThenOptimize,
    }
}
