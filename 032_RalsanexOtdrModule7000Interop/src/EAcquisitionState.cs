/*
 * Lists four acquisition states with fixed values, where Idle is 0.
 */
namespace Ralsanex.Otdr.Module7000.Interop
{
  public enum EAcquisitionState
  {
    Idle = 0,
    Otdr = 1,
    AutoSettings = 2,
    FirstConnectorCheck = 3,
  }
}
