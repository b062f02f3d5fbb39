/*
 * Same order as interop ESamplingResolutionOption: Automatic first, then Custom.
 */
namespace Ralsanex.Otdr.Instrument {
  public enum SamplingResolutionOption {
    Automatic,
    Custom,
  }
}
