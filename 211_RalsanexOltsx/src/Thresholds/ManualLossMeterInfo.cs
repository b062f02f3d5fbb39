/*
 * A manually entered loss reading in the ManualLoss group; its limit is formatted as loss, and its
 * value keeps the text it was entered with.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using Kernos;
  using Platform;

  public class ManualLossMeterInfo : ManualMeterInfo
  {
    public ManualLossMeterInfo(string valueText)
      : base(RowGroup.ManualLoss, valueText)
    { }

    public override string LimitText
    {
      get
      {
        return OltsFormatter.CurrentFormatter.FormatLoss(this.LimitValue, true);
      }
    }
  }
}
