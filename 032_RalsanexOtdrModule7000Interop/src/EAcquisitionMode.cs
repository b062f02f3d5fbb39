/*
 * Lists four acquisition modes whose integer values are fixed at 0 through 3.
 */
namespace Ralsanex.Otdr.Module7000.Interop
{
  public enum EAcquisitionMode
  {
    Time = 0,
    RealTime = 1,
    Averaging = 2,
    ContinuousAveraging = 3,
  }
}
