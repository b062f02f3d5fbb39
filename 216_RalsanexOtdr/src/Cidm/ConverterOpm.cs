using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using System;
using System.Linq;

namespace Ralsanex.Otdr.Cidm
{
  /// <summary>
  /// Static helper that copies optical power meter readings and their per-wavelength limits into
  /// the first measurement of an optical measurement. It keeps no state, so every call rebuilds the
  /// results it fills.
  /// </summary>
  public static class ConverterOpm
  {
    /// <summary>
    /// Converts the PM test results to CIDM format.
    /// </summary>
    /// <param name="opticalMeasurement">The measurement container where OPM data should be filled in.</param>
    /// <param name="pMMeasures">The PMMeasureCollection retrieved from OPM that includes the measurement results.</param>
    public static void SetOpmDataInOtdrMeasurement(OpticalMeasurement opticalMeasurement, PMMeasureCollection pMMeasures)
    {
      // ConverterOpm converts the PM test results to CIDM format.
      SetOpmDataInOtdrMeasurement(opticalMeasurement, pMMeasures, OtdrFormatter.CurrentFormatter);
    }

    /// <summary>
    /// Converts the PM test results to CIDM format.
    /// </summary>
    /// <param name="opticalMeasurement">The measurement container where OPM data should be filled in.</param>
    /// <param name="pMMeasures">The PMMeasureCollection retrieved from OPM that includes the measurement results.</param>
    /// <param name="otdrFormatter">The formatter that converts .NET power, and wavelength type to strings</param>
    public static void SetOpmDataInOtdrMeasurement(OpticalMeasurement opticalMeasurement, PMMeasureCollection pMMeasures, OtdrFormatter otdrFormatter)
    {
      // An empty collection leaves the measurement untouched. A null collection is not checked
      // here, so Any throws before the null guard in FillOpmData is reached.
      if (pMMeasures.Any())
      {
        // Controller supports only one measurement, then are 3 possible options for 
        // measurement that contain measurement results:
        //
        // - 1 Multiwavelength
        // - 3 PON
        // - 0, 2 Stability
        //

        OtdrMeasurement otdrMeasurement = ((OtdrMeasurements)opticalMeasurement.Measurement).Measurements[0];

        // Only the first entry of Measurements is filled. The cast assumes the container holds
        // OtdrMeasurements, and a different type throws InvalidCastException.
        FillOpmData(otdrMeasurement, pMMeasures, otdrFormatter);
      }
    }

    private static void FillOpmData(OtdrMeasurement otdrMeasurement, Ralsanex.Kernos.Optical.PMMeasureCollection pmMeasures, OtdrFormatter otdrFormatter)
    {
      // This guard repeats the caller's check, so FillOpmData stays correct when called without
      // the public overload.
      if (pmMeasures == null || !pmMeasures.Any())
      {
        return;        
      }

      // Any failure inside this block is replaced by a generic Exception carrying the fixed
      // message below. The inner exception and its stack trace are dropped.
      try
      {
        // Get all threshold values by wavelength
        OpmThresholdCollection thresholds = GetThresholds(pmMeasures);

        // Check diff-thresholds only those threshold limits that have a threshold value
        PowerMeterThresholdsValidator validator = new PowerMeterThresholdsValidator(thresholds);

        // Retrieve all OPM results in a single list
        PMMeasureDataCollection opmMeasureResults = new PMMeasureDataCollection( pmMeasures.SelectMany(s => s.Measures).ToList() );

        // Filter PON results, to send only the highest priority results 
        opmMeasureResults = FilterPonResults(opmMeasureResults);
        
        // Sort by an ascending order to send the cidm structure in the correct order
 		PmMeasureData[] opmResults = new PmMeasureData[opmMeasureResults.Count];
        // Sorting a copy leaves opmMeasureResults in its original order.
        opmMeasureResults.CopyTo(opmResults, 0);

        // Array.Sort is not stable, so results with equal wavelengths may come out in any relative
        // order.
        Array.Sort(opmResults, delegate(PmMeasureData x, PmMeasureData y) 
          { 
            return x.Wavelength.CompareTo(y.Wavelength);
          }
        );
        
        // Fill OPM results with the appropiate value
        AddFillOpmResult(otdrMeasurement, opmMeasureResults, pmMeasures, opmResults, otdrFormatter);

        // Fill thresholds in the measurement
        AddFillThresholdForOpmResult(otdrMeasurement, opmResults, thresholds, otdrFormatter);
      }
      catch (Exception)
      {
        // The original exception is not passed as the inner exception, so callers see only this
        // message.
        throw new Exception("Measurement canno't be filled with OPM results.");
      }
    }


    /// <summary>
    /// Builds one threshold entry per wavelength from every measure that has thresholds. When the
    /// same wavelength appears again, the first entry found wins and later ones are ignored, so
    /// 1310 with min -20 followed by 1310 with min -25 keeps -20.
    /// </summary>
    private static OpmThresholdCollection GetThresholds(PMMeasureCollection pmMeasures)
    {
      // Wavelength list is always correct, and does not need to be validated, in the event
      // that wavelength is wrong there is an exception that stops the creation of the SOR file

      OpmThresholdCollection opmThresholdCollection = new OpmThresholdCollection();

      // The result is an empty collection when no measure carries thresholds.
      // AddFillThresholdForOpmResult then writes no threshold block.
      if (pmMeasures.Any(a => a.Thresholds != null))
      {
        foreach (var pmMeasure in pmMeasures)
        {
          if (pmMeasure.Thresholds != null)
          {
            foreach (BasicPMThreshold thres in pmMeasure.Thresholds.Elements)
            {
              var cleanOpmThresholds = opmThresholdCollection.FindByWavelength(thres.Wavelength);
              if(cleanOpmThresholds == null)
              {
                var opmThreshold = new OpmThreshold()
                {
                  MaximumPower = thres.MaximumPower,
                  MinimumPower = thres.MinimumPower,
                  Wavelength = thres.Wavelength
                };

                opmThresholdCollection.Add(opmThreshold);
              }
            }
          }
        }
      }
      return opmThresholdCollection;
    }

    /// <summary>
    /// Works on a copy of the list so the caller's collection keeps every reading. The readings
    /// themselves are not cloned: AddFillOpmResult finds each one in pmMeasures.
    /// </summary>
    private static PMMeasureDataCollection FilterPonResults(PMMeasureDataCollection opmResults)
    {
      PMMeasureDataCollection result = new PMMeasureDataCollection(opmResults.ToList());
      
      // Filtering applies only when at least one reading has a PON standard other than None.
      if (result.Any(x => ((PmMeasureData)x).PonStandard != PonStandard.None))
      {
        // PON sintesis
        // ////////
        //Unknwon: Power+Wavelength if received or error that explains that there is no power detected.
        // PON first time: Power+10nmDS+10nmUS+ WDM1490+WDM1550 if received or error that explains that there is no power detected.
        // PON otras veces: Power+10nmDS+10nmUS+ (WDM1490+WDM1550 if received or error)
        // GPON first time: Power+10nmDS+1310us+1490DS+ WDM1550 if received or error that explains that there is no power detected.
        // GPON otras veces: Power+10nmDS+1310us+1490DS+ (WDM1550 if received or error)
        //None: TOO LOW/STABLE/INSTABLE/BUSY

        int ponCount = result.Count(x => ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.Unknown
          || ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.None);

        // A single Unknown or None reading is dropped when other readings are present.
        if (ponCount == 1 && result.Count > 1)
        {
          result.Remove(result.First(x => ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.Unknown
            || ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.None));
        }
        else if(ponCount == 2)
        {
          // With two Unknown or None readings, only the first reading in list order is removed,
          // whatever its standard.
          result.RemoveAt(0);
        }

        // When two GPON readings remain, the first in list order is removed.
        if (result.Count(x => ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.GPON) == 2)
        {
          result.Remove(result.First(x => ((PmMeasureData)x).PonStandard == Otdr.PowerValue.PonStandard.GPON));
        }
      }

      return result;
    }

    /// <summary>
    /// Adds one formatted result per sorted reading. The detector type is taken from the measure
    /// in pmMeasures that holds the reading.
    /// </summary>
    private static void AddFillOpmResult(
      OtdrMeasurement otdrMeasurement,
      PMMeasureDataCollection measurementOpmResults,
      PMMeasureCollection pmMeasures,
      PmMeasureData[] opmResults, OtdrFormatter otdrFormatter)
    {
      // OpmResults is created only when there is at least one reading. Otherwise the measurement's
      // existing OpmResults value is left as it was.
      if (opmResults.Any())
      {
        otdrMeasurement.OpmResults = new OpmResults();
      }

      foreach (PmMeasureData opmResult in opmResults)
      {
        // First throws if no measure holds the reading. That exception is swallowed by the
        // catch in FillOpmData.
        var pmMeasure = pmMeasures.First(m => m.Measures.Contains(opmResult));

        // DetectorType opmResult used to calculate SensorOffsetLevel. Otherwise not possible!
        DetectorType detectorType = pmMeasure.DetectorType;

        // Fill results
        OpmResult result = new OpmResult()
        {
          Power = FormatPowerValue(opmResult.Power, detectorType),
          Wavelength = new Otdr.Value.Wavelength(opmResult.Wavelength).ToString("N", otdrFormatter),
          PowerVerdict = ToVerdict(opmResult.MeasureState),
          Standard = opmResult.GetPonStandardText()
        };
        otdrMeasurement.OpmResults.Results.Add(result);
      }
    }

    /// <summary>
    /// Maps a measure state to a verdict. Warnings still count as a pass, errors count as a fail,
    /// and every other state gives Unknown.
    /// </summary>
    public static Verdict ToVerdict(MeasureState measureState)
    {
      switch (measureState)
      {
        case MeasureState.WarningHigh:
        case MeasureState.WarningLow:
          return Verdict.Pass;

        case MeasureState.ErrorHigh:
        case MeasureState.ErrorLow:
          return Verdict.Fail;

        default:
          return Verdict.Unknown;
      }
    }

    /// <summary>
    /// Writes minimum and maximum power limits for each reading's wavelength. Readings without a
    /// matching threshold get no entry. Repeated wavelengths reuse the same container through
    /// CreateWavelength.
    /// </summary>
    private static void AddFillThresholdForOpmResult(OtdrMeasurement otdrMeasurement, PmMeasureData[] opmResults, OpmThresholdCollection opmThresholds, OtdrFormatter otdrFormatter)
    {
      // CIDM multiwavelength specification:
      // 
      // Each XML element reported must contain the verdict attribute, except if Override is active 
      // 
      // At least one there is a element provided with verdict.
      // 
      // Remaining values are calculated after verdicts are provided for all other results. 
      // So in the case of a pass, it is equivalent to the min(any existing verdicts)
      // 
      // All other verdict attributes values will be pass unless the element contains a verdict="fail". 
      // Multiple fails will be provided in the event that the elements verdict attribute is fail.

      // 1. Fill thresholds with power results
      if(opmThresholds.Any())
      {
        // This builds a new thresholds block, so any thresholds already on the measurement are
        // replaced, not merged.
        OpmThresholds thresholds = new OpmThresholds();

        foreach (PmMeasureData opmResult in opmResults)
        {
          // Gets the threshold from multiwavelength
          OpmThreshold opmThreshold = opmThresholds.FindByWavelength(opmResult.Wavelength);
          if (opmThreshold != null)
          {
            // Create a new CIDM .NET container by wavelength
            // The container is created with a default wavelength, that will be overwrote by new value if the wavelength is different
            OpmThresholdsPerWavelength thresholdsPerWavelength = thresholds.ThresholdsPerWavelength.CreateWavelength(
              (Otdr.Value.Wavelength)opmResult.Wavelength,
              otdrFormatter.Wavelength);

            // Update power fields in the container

            // Minimum power threshold level:
            ThresholdValue thresholdValue = opmThreshold.MinimumPower;
            // A missing minimum limit leaves MinimumPower unset in the output.
            if (thresholdValue != null)
            {
              Threshold t = new Threshold()
                                {
                                  Applicable = thresholdValue.Applicable,
                                  Fail = new Power(thresholdValue.Fail).ToString(null, otdrFormatter.Power)
                                };
              thresholdsPerWavelength.MinimumPower = t;
            }

            // Maximum power threshold level:
            thresholdValue = opmThreshold.MaximumPower;
            // A missing maximum limit leaves MaximumPower unset in the output.
            if (thresholdValue != null)
            {
              Threshold t = new Threshold()
              {
                Applicable = thresholdValue.Applicable,
                Fail = new Power(thresholdValue.Fail).ToString(null, otdrFormatter.Power)
              };
              thresholdsPerWavelength.MaximumPower = t;
            }
          }
        }

        // Update the container in OtdrLib measurement
        otdrMeasurement.OpmThresholds = thresholds;
      }
    }

    /// <summary>
    /// Uses the current process-wide formatter rather than the OtdrFormatter passed into the
    /// converter.
    /// </summary>
    private static string FormatPowerValue(Ralsanex.Kernos.Optical.PMMeasureValue power, DetectorType detectorType)
    {
      PMFormatter pmFormatter = PMFormatter.CurrentFormatter;
      return pmFormatter.FormatPower(power, detectorType);
    }
  }
}
