/*
 * A serializable threshold value that is always enabled. It adds only constructors, one of which
 * takes a nominal wavelength in nanometres as an int and wraps it in a Wavelength.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System;
  using Kernos;

  [Serializable()]
  public class StandardThresholdValue : ThresholdValue
  {
    #region Constructors

    public StandardThresholdValue(ValueKind kind, FiberTypes fiberTypes,
      Wavelength wavelength, double fail)
      : base(kind, fiberTypes, wavelength, fail)
      { }

    public StandardThresholdValue(ValueKind kind, FiberTypes fiberTypes,
      [Unit(Unit.nm)]int nominalWavelength, double fail)
      : base(kind, fiberTypes, new Wavelength(nominalWavelength), fail)
    { }

    /// <summary>
    /// Used during deserialization; hands the stored data to the base class.
    /// </summary>
    [CLSCompliantAttribute(false)]
    protected StandardThresholdValue(ISerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
      { }

    #endregion Constructors

    /// <summary>
    /// Standard threshold values are always enabled.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public override bool IsEnabled
    {
      get { return true; }
      // Assigned values are discarded, so setting false has no effect.
      set { }
    }
  }
}
