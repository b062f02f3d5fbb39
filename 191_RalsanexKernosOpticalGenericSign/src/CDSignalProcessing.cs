/*
 * Runs chromatic dispersion post-processing on two kinds of CDMeasure. SingleEndedCD results are
 * re-analysed in process through CDAnalysis. CDAcquisition results are pushed through FileLoader
 * into a freshly initialised instrument inspection, queried or refitted there, and read back.
 * Public entry points dispatch on the runtime type of the measure and hand the per-type work to
 * the private 5700 and 5800 helpers. Relative group delay points can be resampled on a fixed
 * wavelength step or on one of three frequency grids chosen by CDDisplayWavelength. Fit changes,
 * fiber length changes and maximum computation write their results back into the measure passed
 * in, so callers see the update on their own object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.CD;
using Ralsanex.CD.CD5800;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.Cd.CdInstrument.Interop;
using Ralsanex.Kernos.Optical.GenericSignalProcessing.Properties;

namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
  /// <summary>
  /// Class to use signal processing for cd
  /// You can compute maximum of CD for CDAcquisition.
  /// Can change fiber length for fixed wavelengths instruments.
  /// </summary>
  public class CDSignalProcessing
  {
    /// <summary>
    /// Holds one zero-dispersion wavelength and the slope there; GetListOfLambdaZero fills it from
    /// either the acquisition's list or the measure's single values.
    /// </summary>
    public class Lambda0
    {
      #region Data members
      private double dispersionSlopeAtLambdaZero = 0;
      private double lamdbaZero = 0;
      #endregion

      public double DispersionSlopeAtLambdaZero
      {
        get
        {
          return dispersionSlopeAtLambdaZero;
        }

        set
        {
          dispersionSlopeAtLambdaZero = value;
        }
      }


      public double LamdbaZero
      {
        get
        {
          return lamdbaZero;
        }

        set
        {
          lamdbaZero = value;
        }
      }
    }

    /// <summary>
    /// Change fiber length
    /// </summary>
    /// <param name="measure">a cd measure</param>
    /// <param name="length">the new fiber length</param>
    public static void ChangeFiberLength(CDMeasure measure, double length)
    {
      // Only CDAcquisition gets a new length; any other measure type, SingleEndedCD included, is
      // rejected with a SignalProcessingException and left unchanged.
      if (measure is CDAcquisition)
      {
        ChangeCDAcquisitionFiberLength(measure, length);
      }
      else
      {
        throw new SignalProcessingException(Resources.errorChangeFiberLengthNotSupported);
      }
    }

    /// <summary>
    /// Compute the maxumun of CD.
    /// </summary>
    /// <param name="firstWavelength">the lower range of wavelength</param>
    /// <param name="secondWavelength">the upper range of wavelength</param>
    public static void ComputeMaximum(CDMeasure measure, double firstWavelength, double secondWavelength)
    {
      try
      {
        // The range is stored on the measure before analysis and stays stored even if the analysis
        // then throws.
        measure.AnalysisRangeFirstWavelength = firstWavelength;
        measure.AnalysisRangeLastWavelength = secondWavelength;

        // A SingleEndedCD is handed to CDAnalysis through its own property and any other measure
        // through CdMeasureData; both then run the same maximum computation.
        if (measure is SingleEndedCD)
        {
          CDAnalysis analysis = new CDAnalysis();
          analysis.SingleEndedCDData = (SingleEndedCD)measure;
          analysis.ComputeMaximumChromaticDispersion();
        }
        else
        {
          CDAnalysis analysis = new CDAnalysis();
          analysis.CdMeasureData = measure;
          analysis.ComputeMaximumChromaticDispersion();
        }
      }
      catch (Exception)
      {
        // Any failure, whatever its cause, is swallowed and reported only as a NaN maximum, so
        // callers must test for NaN rather than catch an exception.
        measure.MaximumDispersion.Value = double.NaN;
      }
    }

    /// <summary>
    /// Change equation fit like in the equipment.
    /// </summary>
    /// <param name="measure">the cd measurement</param>
    /// <param name="equation">the new cd equation</param>
    public static void ChangeCDFitEquation(CDMeasure measure, CDEquationFit equation)
    {
      // Support is checked first, so an unsupported equation raises NotSupportedException before
      // any type dispatch or change to the measure.
      if (IsCDEquationFitSupportedBy(equation, measure))
      {
        if (measure is CDAcquisition)
        {
          // Acquisitions are refitted by a round trip through the instrument library rather than
          // by CDAnalysis.
          ChangeCDAcquisitionFitEquation5800(measure, equation);
        }
        else if (measure is SingleEndedCD)
        {
          CDAnalysis analysis = new CDAnalysis();
          analysis.SingleEndedCDData = (SingleEndedCD)measure;
          // The type is set before DoChromaticDispersionAnalysis runs, so the new equation is
          // already on the measure when the analysis is done.
          measure.Fit.Type = equation;
          analysis.DoChromaticDispersionAnalysis();
        }
        else
        {
          // Reached only for other measure types, whose supported list holds just their current
          // fit type, so asking for that same type ends here.
          throw new SignalProcessingException(Resources.errorChangeFitNotSupported);
        }
      }
      else
      {
        throw new NotSupportedException(string.Format(Resources.errorEquationFitNotSupported, equation.ToString()));
      }
    }

    /// <summary>
    /// Test if the fiber length passed by it in parameters is sufficient for compute chromatic dispersion
    /// The chromtic dispersion is computed : D*L
    /// L is computed with minimum dof/length
    /// if D*L is lesser than the minimum dof its signification is not approximatively zero
    /// So if it is lesser a warning is return.
    /// For single ended chromatic dispersion, the fiber can not be less than 3 times pulse duration distance... But verify also if D*L > minimumDof
    /// </summary>
    /// <param name="measure">the signal processing result from of CD analysis</param>
    /// <returns>if the fiber length can be used to compute coefficient</returns>
    public bool IsFiberLengthValidForComputingCoefficient(CDMeasure measure)
    {
      // For single-ended measures the decision is left to CDAnalysis.CoefficientIsSignificative.
      if (measure is SingleEndedCD)
      {
        CDAnalysis analysis = new CDAnalysis();
        analysis.SingleEndedCDData = (SingleEndedCD)measure;
        return analysis.CoefficientIsSignificative();
      }
      else
      {
        // Other measures pass with any positive length; zero, negative and NaN lengths all fail,
        // since NaN > 0 is false.
        if (measure.FiberLength.Value > 0)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Get the lambda zero of the fit and the cd slope
    /// </summary>
    /// <param name="measure">if got from acquisition is contain a collection else the returned collection contains only one value</param>
    /// <returns>the collection of lammbda zero </returns>
    public static List<Lambda0> GetListOfLambdaZero(CDMeasure measure)
    {
      List<Lambda0> doubles = new List<Lambda0>();

      // An acquisition may hold several zero-dispersion points; each is copied into a new Lambda0
      // in list order.
      if (measure is CDAcquisition)
      {
        CDAcquisition cd = (CDAcquisition)measure;
        Lambda0 item;
        foreach (LambdaZero l in cd.ListOfLambdaZero)
        {
          item = new Lambda0();
          item.LamdbaZero = l.LamdbaZero;
          item.DispersionSlopeAtLambdaZero = l.DispersionSlopeAtLambdaZero;
          doubles.Add(item);
        }
      }
      else
      {
        // A NaN lambda zero means none is available, so the list comes back empty rather than
        // holding a NaN entry.
        if (!double.IsNaN(measure.LambdaZero.Value))
        {
          Lambda0 item = new Lambda0();
          item.LamdbaZero = measure.LambdaZero.Value;
          item.DispersionSlopeAtLambdaZero = measure.DispersionSlopeAtLambdaZero.Value;
          doubles.Add(item);
        }
      }

      return doubles;
    }

    /// <summary>
    /// Test if an equation fit is supported by the instrument
    /// </summary>
    /// <param name="cDEquationFit">the CD equation</param>
    /// <param name="measure">the cd measure</param>
    /// <returns>support or not</returns>
    public static bool IsCDEquationFitSupportedBy(CDEquationFit cDEquationFit, CDMeasure measure)
    {
      // Linear search over the list built for this measure's type, so the answer depends on the
      // measure's runtime type as well as on the equation.
      List<CDEquationFit> lstFit = GetSupportedCDEquationFit(measure);
      foreach (CDEquationFit item in lstFit)
      {
        if (cDEquationFit == item)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Get rgd datas in ps/nm
    /// </summary>
    /// <param name="firstWavelength">the first lambda in nm</param>
    /// <param name="secondWavelength">the second lambda in nm</param>
    /// <param name="cDDisplayWavelength">the display unit</param>
    /// <returns>collection of rgd datas</returns>
    public static RgdDataCollection GetRgdDatas(CDMeasure measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
    {
      // CDAcquisition is tested first; its helper already catches its own errors and returns an
      // empty collection on failure.
      if (measure is CDAcquisition)
      {
        return GetRgdDatas5800((CDAcquisition)measure, firstWavelength, secondWavelength, cDDisplayWavelength);
      }
      else if (measure is SingleEndedCD)
      {
        RgdDataCollection datas;

        try
        {
          // Any error during single-ended resampling yields an empty collection, so the caller
          // gets no exception for a bad range or a failed analysis.
          datas = GetRgdDatas5700((SingleEndedCD)measure, firstWavelength, secondWavelength, cDDisplayWavelength);
        }
        catch (Exception)
        {
          datas = new RgdDataCollection();
        }

        return datas;
      }
      else
      {
        // Measures of any other type cannot be resampled and raise SignalProcessingException.
        throw new SignalProcessingException(Resources.errorUnsuportedClass);
      }
    }

    #region Private Static Methods
    private static RgdDataCollection GetRgdDatas5800(CDAcquisition measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
    {
      RgdDataCollection data;

      try
      {
        // Dispatches on the display grid. ITU points are generated in ascending frequency and then
        // passed through ReverseRgdData, so they are returned in the opposite order from
        // generation.
        switch (cDDisplayWavelength)
        {
          case CDDisplayWavelength.ITU50:
          case CDDisplayWavelength.ITU100:
          case CDDisplayWavelength.ITU200:
            data = ReverseRgdData(GetRgdDatasByItu5800(measure, firstWavelength, secondWavelength,cDDisplayWavelength));
            break;
          case CDDisplayWavelength.measureWavelength:
            // Returns the acquisition's own points as they stand, ignoring both wavelength bounds.
            data = measure.RgdDatas;
            break;
          case CDDisplayWavelength.nm:
            data = GetRgdDatasByNm5800(measure, firstWavelength, secondWavelength);
            break;
          default:
            data = measure.RgdDatas;
            break;
        }
        return data;
      }
      catch (Exception)
      {
      }
      // Reached only when an exception was swallowed above, including conversion failures rethrown
      // as SignalProcessingException by the grid helpers.
      return new RgdDataCollection();
    }
   private static RgdDataCollection GetRgdDatasByNm5800(CDAcquisition measure, double firstWavelength, double secondWavelength)
   {
    // The measure is wrapped in an OpticalData so FileLoader can convert it into an instrument
    // inspection; fitted values then come from the instrument library's own fit.
    FileLoader FileOnn13Convertion = new FileLoader();
    OpticalData data = new OpticalData();
    data.Measures.Add(measure);

    IInstrument instrument = new InstrumentClass();
    IInspection inspection = new InspectionClass();
    try
    {
      // Initialize, NewInspection and InspectionGet must run in this order before Convert can fill
      // the inspection. A failure in any of them is rethrown as SignalProcessingException with the
      // original as inner exception.
      instrument.Initialize("");
      instrument.NewInspection();
      inspection = (IInspection)instrument.InspectionGet();
      FileOnn13Convertion.Convert(data, inspection);
    }
    catch (Exception ex)
    {
      throw new SignalProcessingException(Resources.errorConversionError5800, ex);
    }

    IDUT dut = (IDUT)inspection.DUTGet(0);
    IAcquisitionSettings settings = (IAcquisitionSettings)dut.AcquisitionSettingsGet();
    // Fiber length is marked unknown on the converted acquisition settings before the first
    // acquisition of the first DUT is read.
    settings.KnownFiberLength = false;

    IAcquisition acquisition = (IAcquisition)dut.AcquisitionGet(0);

    RgdDataCollection datas = new RgdDataCollection();
    double space = 1e-9;

    // Truncating the quotient to long snaps the start down to a whole multiple of space; a start
    // that lands below firstWavelength is skipped by the check inside the loop.
    double firstLambda = (long)(firstWavelength / space);
    firstLambda = firstLambda * space;
    // The extra space/5 absorbs rounding from repeated addition, so a last point meant to equal
    // secondWavelength is not lost when the running sum ends slightly above it.
    while (firstLambda <= secondWavelength + (space / 5))
    {
      if (firstLambda >= firstWavelength)
      {
        double[] RGD, dispersion;
        RgdData data2 = new RgdData();
        data2.Wavelength = firstLambda;
        // One point is requested over the interval from the wavelength to one step above it, and
        // only the first element of each returned array is used.
        acquisition.FittedDataGet(data2.Wavelength, (data2.Wavelength + space), 1, out RGD, out dispersion);
        data2.Dispersion.Value = dispersion[0];
        data2.FittedRelativeGroupDelay.Value =RGD[0];

        // Resampled points carry no measured state, so each one is marked Unknwown.
        data2.State = RgdState.Unknwown;

        datas.Add(data2);
      }

      firstLambda += space;
    }

    return datas;

   }
   
   /// <summary>
   /// Same conversion and sampling as GetRgdDatasByNm5800, but with a step of 1e-10 instead of
   /// 1e-9.
   /// </summary>
   private static RgdDataCollection GetRgdDatasBy100pico5800(CDAcquisition measure, double firstWavelength, double secondWavelength)
   {
    FileLoader FileOnn13Convertion = new FileLoader();
    OpticalData data0 = new OpticalData();
    data0.Measures.Add(measure);

    IInstrument instrument = new InstrumentClass();
    IInspection inspection = new InspectionClass();
    try
    {
      instrument.Initialize("");
      instrument.NewInspection();
      inspection = (IInspection)instrument.InspectionGet();
      FileOnn13Convertion.Convert(data0, inspection);
    }
    catch (Exception ex)
    {
      throw new SignalProcessingException(Resources.errorConversionError5800, ex);
    }

    IDUT dut = (IDUT)inspection.DUTGet(0);
    IAcquisitionSettings settings = (IAcquisitionSettings)dut.AcquisitionSettingsGet();
    settings.KnownFiberLength = false;

    IAcquisition acquisition = (IAcquisition)dut.AcquisitionGet(0);

    RgdDataCollection datas = new RgdDataCollection();
    double space = 1e-10;
    double lambdaDivided = (long)(firstWavelength / space);
    lambdaDivided = lambdaDivided * space;
    while (lambdaDivided <= secondWavelength + (space / 5))
    {
      if (lambdaDivided >= firstWavelength)
      {
        double[] RGD, dispersion;
        RgdData dataObject = new RgdData();
        dataObject.Wavelength = lambdaDivided;
        acquisition.FittedDataGet(dataObject.Wavelength, (dataObject.Wavelength + space), 1, out RGD, out dispersion);
        dataObject.Dispersion.Value = dispersion[0];
        dataObject.FittedRelativeGroupDelay.Value = RGD[0];

        dataObject.State = RgdState.Unknwown;

        datas.Add(dataObject);
      }

      lambdaDivided += space;
    }

    return datas;

   }
   /// <summary>
   /// Same conversion into an instrument inspection as GetRgdDatasByNm5800, but the points are laid
   /// out on an ITU frequency grid.
   /// </summary>
   private static RgdDataCollection GetRgdDatasByItu5800(CDAcquisition measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
   {
    FileLoader FileOnn13Convertion = new FileLoader();
    OpticalData data = new OpticalData();
    data.Measures.Add(measure);

    IInstrument instrument = new InstrumentClass();
    IInspection inspection = new InspectionClass();
    try
    {
      instrument.Initialize("");
      instrument.NewInspection();
      inspection = (IInspection)instrument.InspectionGet();
      FileOnn13Convertion.Convert(data, inspection);
    }
    catch (Exception ex)
    {
      throw new SignalProcessingException(Resources.errorConversionError5800, ex);
    }

    IDUT dut = (IDUT)inspection.DUTGet(0);
    IAcquisitionSettings settings = (IAcquisitionSettings)dut.AcquisitionSettingsGet();
    settings.KnownFiberLength = false;

    IAcquisition acquisition = (IAcquisition)dut.AcquisitionGet(0);

    RgdDataCollection datas = new RgdDataCollection();

    // Both bounds are converted from nm to THz so the grid below can be stepped in frequency.
    double firstLambda = Kernos.Convert.ToUnit(firstWavelength, Unit.nm, Unit.Thz);
    double secondLambda = Kernos.Convert.ToUnit(secondWavelength, Unit.nm, Unit.Thz);

    // The step is 50, 100 or 200 times 1e9 for the three ITU options; only those options are
    // passed in by GetRgdDatas5800.
    long spaceMeter = 0;
    if (cDDisplayWavelength == CDDisplayWavelength.ITU50)
    {
      spaceMeter = 50000000000;
    }
    else if (cDDisplayWavelength == CDDisplayWavelength.ITU100)
    {
      spaceMeter = 100000000000;
    }
    else if (cDDisplayWavelength == CDDisplayWavelength.ITU200)
    {
      spaceMeter = 200000000000;
    }
    // When the converted first bound is the larger one, the two are swapped so the loop below runs
    // upward; equal bounds are left as they are.
    if (firstLambda >= secondLambda)
    {
      if (firstLambda > secondLambda)
      {
        secondLambda = Kernos.Convert.ToUnit(firstWavelength, Unit.nm, Unit.Thz);
        firstLambda = Kernos.Convert.ToUnit(secondWavelength, Unit.nm, Unit.Thz);
      }
    }

    // Truncation floors the start to a multiple of the step. For example, with a step of 50e9, a
    // start of 190,030e9 gives 3800.6, then 3800, then 190,000e9. The loop skips that point
    // because it is below firstLambda, so the first point kept is 190,050e9.
    long lambdaDivided = (long)(firstLambda / spaceMeter); ;
    lambdaDivided = lambdaDivided * spaceMeter;

    // For ITU200 the grid is moved down half a step onto odd multiples of 100e9. For example,
    // 190,000e9 becomes 189,900e9, and the loop then visits 190,100e9, 190,300e9 and so on.
    if (cDDisplayWavelength == CDDisplayWavelength.ITU200)
    {
      lambdaDivided -= (spaceMeter / 2);
    }

    while (lambdaDivided <= secondLambda)
    {
      if (lambdaDivided >= firstLambda)
      {
        double[] RGD, dispersion;
        RgdData data2 = new RgdData();
        // Each grid frequency is converted back to nm for the stored wavelength, and fitted values
        // are read over a 1e-9 interval starting from it.
        data2.Wavelength = Kernos.Convert.ToUnit((double)lambdaDivided, Unit.Thz, Unit.nm);
        acquisition.FittedDataGet(data2.Wavelength, (data2.Wavelength + 1e-9), 1, out RGD, out dispersion);
        data2.Dispersion.Value = dispersion[0];
        data2.FittedRelativeGroupDelay.Value = RGD[0];

        data2.State = RgdState.Unknwown;

        datas.Add(data2);
      }

      lambdaDivided += spaceMeter;
    }

    return datas;

  }
        
    private static void ChangeCDAcquisitionFitEquation5800(CDMeasure measure, CDEquationFit equation)
    {
      // Round trip: set the fit type, convert into an instrument inspection, convert back, then
      // copy the refitted results onto the original measure. Its RgdDatas collection is cleared
      // and refilled in place rather than replaced.
      FileLoader FileOnn13Convertion = new FileLoader();

      OpticalData data = new OpticalData();

      // Set before Convert so the requested equation is carried into the inspection.
      measure.Fit.Type = equation;

      data.Measures.Add(measure);

      IInstrument instrument = new InstrumentClass();
      IInspection inspection = new InspectionClass();
      try
      {
        instrument.Initialize("");
        instrument.NewInspection();
        inspection = (IInspection)instrument.InspectionGet();
        FileOnn13Convertion.Convert(data, inspection);
      }
      catch (Exception ex)
      {
        throw new SignalProcessingException(Resources.errorConversionError5800, ex);
      }

      // Recupere les differente mesures
      data = FileOnn13Convertion.Convert(inspection);

      // Convertie la CDAcquisition en CDMeasure
      CDAcquisition newCD = (CDAcquisition)data.Measures[0];

      // supprime les rgd anciennes
      measure.RgdDatas.Clear();

      // Ajoute les nouvelles rgd
      foreach (RgdData item in newCD.RgdDatas)
      {
        measure.RgdDatas.Add(item);
      }

      // Scalar results are copied value by value; Fit and ListOfLambdaZero are then assigned from
      // newCD as a whole.
      measure.Coefficient.Value = newCD.Coefficient.Value;
      measure.Dispersion.Value = newCD.Dispersion.Value;
      measure.DispersionSlope.Value = newCD.DispersionSlope.Value;
      measure.DispersionSlopeAtLambdaZero.Value = newCD.DispersionSlopeAtLambdaZero.Value;
      measure.LambdaZero.Value = newCD.LambdaZero.Value;
      measure.MaximumDispersion.Value = newCD.MaximumDispersion.Value;
      measure.State = newCD.State;
      measure.Fit = newCD.Fit;

      ((CDAcquisition)measure).ListOfLambdaZero = newCD.ListOfLambdaZero;
    }

    private static List<CDEquationFit> GetSupportedCDEquationFit(CDMeasure measure)
    {
      // The list is rebuilt on each call; its order does not matter to IsCDEquationFitSupportedBy.
      List<CDEquationFit> lstEquation = new List<CDEquationFit>();

      if (measure is SingleEndedCD)
      {
        lstEquation.Add(CDEquationFit.Cubic);
        lstEquation.Add(CDEquationFit.Linear);
        lstEquation.Add(CDEquationFit.Quadratic);
        lstEquation.Add(CDEquationFit.Polynomial7);
      }
      else if (measure is CDAcquisition)
      {
        lstEquation.Add(CDEquationFit.Cubic);
        lstEquation.Add(CDEquationFit.Exponential5Px);
        lstEquation.Add(CDEquationFit.Quadratic);
        lstEquation.Add(CDEquationFit.Spline1Px);
        lstEquation.Add(CDEquationFit.Spline3Px);
        lstEquation.Add(CDEquationFit.Spline5Px);
        lstEquation.Add(CDEquationFit.Polynomial7);
        lstEquation.Add(CDEquationFit.Linear);
      }
      else
      {
        // A measure of any other type accepts only the fit it already has.
        lstEquation.Add(measure.Fit.Type);
      }

      return lstEquation;
    }

    private static void ChangeCDAcquisitionFiberLength(CDMeasure measure, double length)
    {
      measure.FiberLength.Value = length;
      // The coefficient is dispersion per unit length: a dispersion of 170 over a length of 10
      // gives 17. A length of 0 gives infinity or NaN by double arithmetic rather than an
      // exception.
      measure.Coefficient.Value = measure.Dispersion.Value / length;
    }
   #endregion

    #region GetRgdDatas

   private static RgdDataCollection ReverseRgdData(RgdDataCollection rgdData)
   {
    RgdDataCollection dataReversed = new RgdDataCollection();
    // Walks from the last item to the first; an empty input gives an empty collection.
    for(int i=1;i<=rgdData.Count;i++)
    {
      dataReversed.Add(rgdData[rgdData.Count-i]);
    }
    return dataReversed;
   }

   private static RgdDataCollection GetRgdDatas5700(SingleEndedCD measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
    {
      RgdDataCollection data;

      try
      {
        // Same dispatch as GetRgdDatas5800, but no ReverseRgdData call is made because the ITU
        // helper here already returns its points in reversed order.
        switch (cDDisplayWavelength)
        {
          case CDDisplayWavelength.ITU50:
          case CDDisplayWavelength.ITU100:
          case CDDisplayWavelength.ITU200:
            data = GetRgdDatasByItu(measure, firstWavelength, secondWavelength, cDDisplayWavelength);
            break;
          case CDDisplayWavelength.measureWavelength:
            data = measure.RgdDatas;
            break;
          case CDDisplayWavelength.nm:
            data = GetRgdDatasByNm(measure, firstWavelength, secondWavelength, cDDisplayWavelength);
            break;
          default:
            data = measure.RgdDatas;
            break;
        }
        return data;
      }
      catch (Exception)
      {
      }
      // Any exception from the helpers ends here as an empty collection.
      return new RgdDataCollection();
    }

    private static RgdDataCollection GetRgdDatasByItu(SingleEndedCD measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
    {
      RgdDataCollection datas = new RgdDataCollection();

      // The analysis is attached to a clone rather than to the caller's measure.
      SingleEndedCD measureNew = (SingleEndedCD)measure.Clone();

      // execute analysis
      CDAnalysis analysis = new CDAnalysis();
      analysis.SingleEndedCDData = measureNew;
      analysis.DoChromaticDispersionAnalysis();

      double firstLambda = Kernos.Convert.ToUnit(firstWavelength, Unit.nm, Unit.Thz);
      double secondLambda = Kernos.Convert.ToUnit(secondWavelength, Unit.nm, Unit.Thz);

      long spaceMeter = 0;
      if (cDDisplayWavelength == CDDisplayWavelength.ITU50)
      {
        spaceMeter = 50000000000;
      }
      else if (cDDisplayWavelength == CDDisplayWavelength.ITU100)
      {
        spaceMeter = 100000000000;
      }
      else if (cDDisplayWavelength == CDDisplayWavelength.ITU200)
      {
        spaceMeter = 200000000000;
      }
      // Same bound swap as in GetRgdDatasByItu5800.
      if (firstLambda >= secondLambda)
      {
        if (firstLambda > secondLambda)
        {
          secondLambda = Kernos.Convert.ToUnit(firstWavelength, Unit.nm, Unit.Thz);
          firstLambda = Kernos.Convert.ToUnit(secondWavelength, Unit.nm, Unit.Thz);
        }
      }

      // Same flooring and ITU200 half-step offset as in GetRgdDatasByItu5800.
      long lambdaDivided = (long)(firstLambda / spaceMeter); ;
      lambdaDivided = lambdaDivided * spaceMeter;

      if (cDDisplayWavelength == CDDisplayWavelength.ITU200)
      {
        lambdaDivided -= (spaceMeter / 2);
      }

      while (lambdaDivided <= secondLambda)
      {
        if (lambdaDivided >= firstLambda)
        {
          // Points are first created with only their wavelength; dispersion and delay are filled
          // in once the whole grid is known.
          RgdData data = new RgdData();
          data.Wavelength = Kernos.Convert.ToUnit((double)lambdaDivided, Unit.Thz, Unit.nm);

          datas.Add(data);
        }

        lambdaDivided += spaceMeter;
      }

      double[] vlamb = new double[datas.Count];
      
      int pointNumber;
      for (pointNumber = 0; pointNumber < vlamb.Length; pointNumber++)
      {
        // vlamb holds the wavelengths in reverse of generation order, matching the reversal
        // ReverseRgdData applies on the 5800 path.
        vlamb[pointNumber] = datas[vlamb.Length - pointNumber - 1].Wavelength;
      }

      // Both arrays are computed for the whole vector at once and are indexed like vlamb.
      double[] dispersions = analysis.ComputeChromaticDispersion(vlamb);
      double[] vRgd = analysis.ComputeRelativeGroupDelay(vlamb);

      for (int item = 0; item < dispersions.Length; item++)
      {
        datas[item].Dispersion.Value = dispersions[item];
        datas[item].FittedRelativeGroupDelay.Value = vRgd[item];
        // Rewriting each wavelength from vlamb reorders the points, so entry i carries the
        // wavelength, dispersion and delay of vlamb[i].
        datas[item].Wavelength = vlamb[item];
      }

      return datas;
    }

    private static RgdDataCollection GetRgdDatasByNm(SingleEndedCD measure, double firstWavelength, double secondWavelength, CDDisplayWavelength cDDisplayWavelength)
    {
      RgdDataCollection datas = new RgdDataCollection();

      SingleEndedCD measureNew = (SingleEndedCD)measure.Clone();

      // execute analysis
      CDAnalysis analysis = new CDAnalysis();
      analysis.SingleEndedCDData = measureNew;
      analysis.DoChromaticDispersionAnalysis();

      // Same 1e-9 step and start snapping as GetRgdDatasByNm5800, but the values come from the
      // local CDAnalysis fit instead of the instrument library.
      double space = 1e-9;

      double firstLambda = (long)(firstWavelength / space);
      firstLambda = firstLambda * space;
      // As on the 5800 path, space/5 keeps a last point that rounding pushes just past
      // secondWavelength.
      while (firstLambda <= secondWavelength + (space / 5))
      {
        if (firstLambda >= firstWavelength)
        {
          RgdData data = new RgdData();
          data.Wavelength = firstLambda;

          datas.Add(data);
        }

        firstLambda += space;
      }

      double[] vlamb = new double[datas.Count];

      int pointNumber;
      for (pointNumber = 0; pointNumber < vlamb.Length; pointNumber++)
      {
        // Here the generated order is kept, so points on the nm grid are not reversed.
        vlamb[pointNumber] = datas[pointNumber].Wavelength;
      }

      double[] dispersions = analysis.ComputeChromaticDispersion(vlamb);
      double[] vRgd = analysis.ComputeRelativeGroupDelay(vlamb);

      for (int item = 0; item < dispersions.Length; item++)
      {
        datas[item].Dispersion.Value = dispersions[item];
        datas[item].FittedRelativeGroupDelay.Value = vRgd[item];
        datas[item].Wavelength = vlamb[item];
      }

      return datas;
    }
    #endregion

  }
}
