/*
 * Represents one stored measurement, identified by its key. It holds one or two FiberResults, the
 * overall pass/fail, and reference and length details. Flags for bidirectional, partial duplex
 * bidirectional and active certification are fixed at construction. Only code in the same assembly
 * can set the results, reference, length and pass/fail. ClearDeepResults drops the detail data and
 * keeps the summary.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Kernos;

  public class MeasureResults
  {
    private readonly string key;
    private readonly bool isBidir;
    private readonly bool isPartialDuplexBidir;
    private FiberResults fiber1Results;
    private FiberResults fiber2Results;
    private PassFail passFail;
    private ReferenceInfo referenceInfo;
    private LengthMeterInfo lengthInfo;
    private readonly bool activeCert;

    public MeasureResults(string key, bool isBidir, bool activeCert,
      bool isPartialDuplexBidir)
    {
      this.key = key;
      this.isBidir = isBidir;
      this.activeCert = activeCert;
      this.isPartialDuplexBidir = isPartialDuplexBidir;
    }

    public string Key
    { get { return key; } }

    /// <summary>
    /// A measurement is duplex exactly when second-fiber results exist.
    /// </summary>
    public bool IsDuplex
    { get { return fiber2Results != null; } }

    public bool IsBidir
    { get { return isBidir; } }

    public bool IsPartialDuplexBidir
    { get { return isPartialDuplexBidir; } }

    public bool ActiveCertification
    { get { return activeCert; } }
    public PassFail PassFail
    {
      get { return passFail; }
      internal set { passFail = value; }
    }

    /// <summary>
    /// Stops at the first fiber that has diagnostics; a fiber with no results counts as having
    /// none.
    /// </summary>
    public bool HasDiagnostics
    {
      get
      {
        bool res = false;
        if(fiber1Results != null) res = fiber1Results.HasDiagnostics;
        if(fiber2Results != null && res == false)
          res = fiber2Results.HasDiagnostics;

        return res;
      }
    }

    public FiberResults Fiber1Results
    {
      get { return fiber1Results; }
      internal set { fiber1Results = value; }
    }

    public FiberResults Fiber2Results
    {
      get { return fiber2Results; }
      internal set { fiber2Results = value; }
    }

    /// <summary>
    /// Returns a new array of zero, one or two entries, first fiber first; when the first fiber is
    /// absent, the second lands at index 0.
    /// </summary>
    public FiberResults[] AllFiberResults
    {
      get
      {
        List<FiberResults> res = new List<FiberResults>();

        if(fiber1Results != null)
          res.Add(fiber1Results);
        if(fiber2Results != null)
          res.Add(fiber2Results);

        return res.ToArray();
      }
    }
    public ReferenceInfo ReferenceInfo
    {
      get { return referenceInfo; }
      internal set { referenceInfo = value; }
    }

    [CLSCompliant(false)]
    public LengthMeterInfo LengthInfo
    {
      get { return lengthInfo; }
      internal set { lengthInfo = value; }
    }

    /// <summary>
    /// Removes the reference info, the length name, its margin details and the rows of both fibers.
    /// Pass/fail, fiber identifiers, diagnostics and pass/fail details remain, so file-level counts
    /// still work afterwards.
    /// </summary>
    public void ClearDeepResults()
    {
      this.referenceInfo = null;
      if(this.lengthInfo != null)
      {
        lengthInfo.Name = null;
        lengthInfo.MarginMeterInfos.Clear();
      }

      if(this.fiber1Results != null)
        this.fiber1Results.Rows.Clear();
      if(this.fiber2Results != null)
        this.fiber2Results.Rows.Clear();
    }
  }
}
