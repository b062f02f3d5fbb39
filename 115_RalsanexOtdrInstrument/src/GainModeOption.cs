/*
 * First three match interop EGainModeOption's order; two more follow.
 */
namespace Ralsanex.Otdr.Instrument {
  public enum GainModeOption {
    Automatic,
    VisitAllModes,
    Custom,
    SingleGainModeAuto,
    LowNormalOnly,
  }
}
