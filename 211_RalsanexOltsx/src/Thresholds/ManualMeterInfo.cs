/*
 * Base for manually entered readings. The displayed value is the text passed at construction and
 * is never formatted from a number. The reading also carries a lower limit, a lower margin and a
 * wavelength held as a plain double.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using Kernos;

  public class ManualMeterInfo : MeterInfo
  {
    private readonly string valueText;
    private double minLimitValue;
    private double minMarginValue;
    private double wavelength;

    public ManualMeterInfo(RowGroup group, string valueText)
      : base(group)
    {
      this.valueText = valueText;
    }

    /// <summary>
    /// Returns the stored text unchanged, so changing Value does not change what is displayed.
    /// </summary>
    public override string ValueText
    { get { return this.valueText; } }

    public double MinLimitValue
    {
      get { return minLimitValue; }
      set { minLimitValue = value; }
    }

    /// <summary>
    /// The lower limit is formatted as power, while the lower margin below is formatted as loss.
    /// </summary>
    public virtual string MinLimitText
    {
      get
      {
        return OltsFormatter.CurrentFormatter.FormatPower(this.MinLimitValue, true);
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

    public virtual double Wavelength
    {
      get { return wavelength; }
      set { wavelength = value; }
    }
  }
}
