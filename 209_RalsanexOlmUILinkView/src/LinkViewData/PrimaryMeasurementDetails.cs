/*
 * Holds a primary measurement's direction, identifiers, status, thresholds, link length and
 * loopback results. Thresholds, link length and the loopback fields have internal setters, so only
 * this assembly can change them.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Utilities;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
  public class PrimaryMeasurementDetails
  {
    public MeasureDirection Direction { get; set; }
    public string Identifiers { get; set; }
    public Status Status { get; set; }
    public Thresholds Thresholds { get; internal set; }
    public DataEntity LinkLength { get; internal set; }
    public bool Virtual { get; set; }
    public bool IsLoopbackMeasurement { get; internal set; }
    public Status LoopStatus { get; internal set; }
    public bool LoopbackExtract { get; internal set; }

    /// <summary>
    /// Defaults: both directions, no identifiers, and unmeasured for both the status and the loop
    /// status.
    /// </summary>
    public PrimaryMeasurementDetails()
    {
      Direction = MeasureDirection.Both;
      Identifiers = string.Empty;
      Status = Status.Unmeasured;
      LoopStatus = Status.Unmeasured;
      IsLoopbackMeasurement = false;
    }

    /// <summary>
    /// Chains to the parameterless constructor, so loop status stays Unmeasured and loopback off
    /// while the three arguments replace the other defaults.
    /// </summary>
    public PrimaryMeasurementDetails(string identifier, MeasureDirection measureDirection, Status measurementStatus)
      : this()
    {
      Direction = measureDirection;
      Identifiers = identifier;
      Status = measurementStatus;
    }

  }
}
