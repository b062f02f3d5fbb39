/*
 * Extends a meter reading with a lower limit and a lower margin, both formatted as loss through
 * the current formatter.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using Kernos;
  using Platform;

  public class LossMeterInfo : MeterInfo
  {
    /// <summary>
    /// Both lower values stay at zero until they are set.
    /// </summary>
    private double minLimitValue;
    private double minMarginValue;

    public LossMeterInfo(RowGroup group)
      : base(group)
    { }

    public double MinLimitValue
    {
      get { return minLimitValue; }
      set { minLimitValue = value; }
    }

    public virtual string MinLimitText
    {
      get
      {
        return OltsFormatter.CurrentFormatter.FormatLoss(this.MinLimitValue, true);
      }
    }

    public double MinMarginValue
    {
      get { return minMarginValue; }
      set { minMarginValue = value; }
    }

    public virtual string MinMarginText
    {
      get
      {
        return OltsFormatter.CurrentFormatter.FormatLoss(minMarginValue, true);
      }
    }
  }
}
