/*
 * Same order as interop ERepetitionPeriodOption: Optimize, Safe, then Custom.
 */
namespace Ralsanex.Otdr.Instrument {
  public enum RepetionPeriodOption {
    Optimize,
    Safe,
    Custom,
  }
}
