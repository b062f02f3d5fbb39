/*
 * Names the two layer button layouts: one or two standard buttons.
 */
namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public enum EpmsLayerButtonMode
  {
    OneStandardButton,
    TwoStandardButton
  }
}
