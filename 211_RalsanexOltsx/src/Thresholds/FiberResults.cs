/*
 * Holds the graded results for one fiber of a measurement. FiberResults carries the fiber's
 * identifier, type, overall pass/fail, pass/fail details and diagnostics, plus a list of
 * FiberResultRow entries, one per wavelength and row group. Each row pairs an A-to-B meter reading
 * with an optional B-to-A reading and folds both into its own pass/fail. The Rows, PassFailInfos
 * and DiagnosticLines lists are created on first read, so they never return null. FilterByGroups
 * builds a new FiberResults with the same settings that keeps only the rows whose group was
 * requested.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Platform;
  using Properties;

  /// <summary>
  /// One result row; ABMeterInfo and BAMeterInfo are the two directions, and either may be null.
  /// </summary>
  public class FiberResultRow
  {
    private RowGroup group;
    private Wavelength wavelength;
    private MeterInfo abMeterInfo;
    private MeterInfo baMeterInfo;
    private PonDirection wavelengthDirection;

    public FiberResultRow()
    { }

    /// <summary>
    /// A row counts as bidirectional only when a B-to-A reading has been set; the A-to-B side is
    /// not checked.
    /// </summary>
    public bool HasBidir
    { get { return baMeterInfo != null; } }

    public RowGroup Group
    {
      get { return group; }
      set { group = value; }
    }

    public Wavelength Wavelength
    {
      get { return wavelength; }
      set { wavelength = value; }
    }

    public string WavelengthText
    {
      get
      {
        Wavelength wl = wavelength;
        return wl.ToString();
      }
    }

    public PonDirection WavelengthDirection
    {
      get { return wavelengthDirection; }
      set { wavelengthDirection = value; }
    }

    public MeterInfo ABMeterInfo
    {
      get { return abMeterInfo; }
      set { abMeterInfo = value; }
    }

    public MeterInfo BAMeterInfo
    {
      get { return baMeterInfo; }
      set { baMeterInfo = value; }
    }

    /// <summary>
    /// Starts from Unknown and passes the running result through Resolve for each direction that is
    /// present, A-to-B first, so a row with no readings stays Unknown.
    /// </summary>
    public PassFail PassFail
    {
      get
      {
        PassFail res = Ralsanex.Oltsx.PassFail.Unknown;
        if(abMeterInfo != null)
          res = abMeterInfo.PassFail.Resolve(res);
        if(baMeterInfo != null)
          res = baMeterInfo.PassFail.Resolve(res);

        return res;
      }
    }
  }
  public class FiberResults
  {
    private readonly MeasureResults measureResults;
    private readonly bool isBidir;
    private readonly ValueFormula lossFormula;
    private readonly PonUnitCloserTo mainUnitCloserTo;
    private string identifier;
    private FiberTypes fiberType;
    private PassFail passFail;
    private PassFailInfoCollection passFailInfos;
    private List<FiberResultRow> rows;
    private List<DiagnosticLine> diagnosticLines;
    private bool dynamicLossBudget;

    /// <summary>
    /// Creates results with no measurement results attached and the Worst loss formula.
    /// </summary>
    public FiberResults(bool isBidir, PonUnitCloserTo mainUnitCloserTo)
      : this(null, isBidir, Oltsx.ValueFormula.Worst, mainUnitCloserTo)
    { }

    public FiberResults(MeasureResults measureResults, bool isBidir,
      ValueFormula lossFormula, PonUnitCloserTo mainUnitCloserTo)
    {
      this.measureResults = measureResults;
      this.isBidir = isBidir;
      this.lossFormula = lossFormula;
      this.mainUnitCloserTo = mainUnitCloserTo;
    }

    public MeasureResults MeasureResults
    { get { return measureResults; } }

    public bool IsBidir
    { get { return isBidir; } }

    public ValueFormula LossFormula
    { get { return lossFormula; } }

    public PonUnitCloserTo MainUnitCloserTo
    { get { return mainUnitCloserTo; } }

    public string Identifier
    {
      get { return identifier; }
      set { identifier = value; }
    }

    public FiberTypes FiberType
    {
      get { return fiberType; }
      set { fiberType = value; }
    }

    /// <summary>
    /// MultiMode, SingleMode, Unspecified and Undefined give the plain identifier; any other fiber
    /// type goes through the IdWithSuffix resource format, with the identifier as argument 0 and
    /// the type name as argument 1.
    /// </summary>
    public string IdentifierWithFiberTypes
    {
      get
      {
        if(fiberType == FiberTypes.MultiMode || fiberType == FiberTypes.SingleMode ||
          fiberType == FiberTypes.Unspecified || fiberType == FiberTypes.Undefined)
          return identifier;

        return string.Format(Resources.IdWithSuffix, identifier, fiberType.ToString());
      }
    }
    public PassFail PassFail
    {
      get { return passFail; }
      set { passFail = value; }
    }
    public List<FiberResultRow> Rows
    {
      get
      {
        if(rows == null)
          rows = new List<FiberResultRow>();

        return rows;
      }
    }
    public PassFailInfoCollection PassFailInfos
    {
      get
      {
        if(passFailInfos == null)
          passFailInfos = new PassFailInfoCollection();

        return passFailInfos;
      }
    }
    public List<DiagnosticLine> DiagnosticLines
    {
      get
      {
        if(diagnosticLines == null)
          diagnosticLines = new List<DiagnosticLine>();

        return diagnosticLines;
      }
    }
    /// <summary>
    /// Reads the field directly, so checking for diagnostics does not create the empty list.
    /// </summary>
    public bool HasDiagnostics
    { get { return diagnosticLines != null && diagnosticLines.Count > 0; } }

    public bool DynamicLossBudget
    {
      get { return dynamicLossBudget; }
      set { dynamicLossBudget = value; }
    }


    /// <summary>
    /// Copies identifier, fiber type, pass/fail, the loss budget flag and the diagnostic lines,
    /// then keeps each row whose Group is in groups, in the original order. The kept rows and the
    /// pass/fail info collection are the same objects as in this instance, so changes made through
    /// one are seen through the other. A null groups array throws in the List constructor.
    /// </summary>
    public FiberResults FilterByGroups(RowGroup[] groups)
    {
      FiberResults newInstance = new FiberResults(this.measureResults,
        this.isBidir, this.lossFormula, this.mainUnitCloserTo);

      newInstance.DiagnosticLines.Clear();
      foreach(DiagnosticLine dl in this.DiagnosticLines)
        newInstance.DiagnosticLines.Add(dl);

      newInstance.identifier = this.identifier;
      newInstance.fiberType = this.fiberType;
      newInstance.passFail = this.passFail;
      newInstance.passFailInfos = this.passFailInfos;
      newInstance.dynamicLossBudget = this.dynamicLossBudget;

      // Copies the groups into a list so that Contains can be used; a group listed twice does no
      // harm.
      List<RowGroup> groupList = new List<RowGroup>(groups);
      foreach(FiberResultRow r in this.Rows)
        if(groupList.Contains(r.Group))
          newInstance.Rows.Add(r);

      return newInstance;
    }
  }
}
