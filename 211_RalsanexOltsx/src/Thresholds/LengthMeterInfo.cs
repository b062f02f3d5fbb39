/*
 * Reports a measured fiber length against an upper limit, formatting value, limit and margin as
 * distances in the unit given at construction.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System;
  using Kernos;
  using Platform;

  [CLSCompliant(false)]
  public class LengthMeterInfo : MeterInfo
  {
    private Unit lengthUnit = Unit.km;

    /// <summary>
    /// Length rows belong to no row group, and a maximum limit always applies.
    /// </summary>
    public LengthMeterInfo(Unit lengthUnit)
      : base(RowGroup.None)
    {
      this.lengthUnit = lengthUnit;
      this.HasMaxLimit = true;
    }

    [CLSCompliant(false)]
    public Unit LengthUnit
    {
      get { return lengthUnit; }
      set { lengthUnit = value; }
    }
    /// <summary>
    /// Sets the unit on the current formatter before formatting. Only ValueText also turns on
    /// automatic distance formatting; LimitText and MarginText do not set that flag themselves.
    /// </summary>
    public override string ValueText
    {
      get
      {
        OltsFormatter fmt = OltsFormatter.CurrentFormatter;
        fmt.DistanceUnit = lengthUnit;
        fmt.AutoFormatDistance = true;
        return fmt.FormatDistance(this.Value, true);
      }
    }

    public override string LimitText
    {
      get
      {
        OltsFormatter fmt = OltsFormatter.CurrentFormatter;
        fmt.DistanceUnit = this.lengthUnit;
        return fmt.FormatDistance(this.LimitValue, true);
      }
    }
    public override string MarginText
    {
      get
      {
        OltsFormatter fmt = OltsFormatter.CurrentFormatter;
        fmt.DistanceUnit = this.lengthUnit;
        return fmt.FormatDistance(this.MarginValue, true);
      }
    }
  }
}
