/*
 * A manually entered power reading in the ManualPower group; its limit is formatted as power, and
 * its value stays as the entered text.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using Platform;

  public class ManualPowerMeterInfo : ManualMeterInfo
  {
    public ManualPowerMeterInfo(string valueText)
      : base(RowGroup.ManualPower, valueText)
    { }

    public override string LimitText
    {
      get
      {
        return OltsFormatter.CurrentFormatter.FormatPower(this.LimitValue, true);
      }
    }
  }
}
