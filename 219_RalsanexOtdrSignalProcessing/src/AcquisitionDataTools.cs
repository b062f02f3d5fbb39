namespace Ralsanex.Otdr.SignalProcessing
{
  using System;
  using System.Collections.Generic;
  using Ralsanex.Kernos.Optical;

  /// <summary>
  /// Helper tools for operations on acquisitions data.
  /// </summary>
  public class AcquisitionDataTools
  {
    internal const double MathLog2 = 0.69314718055994529;
    private AcqSignalProcessing acqSignalProcessing;

    private const double ForgetFactor = 0.9999999999;

    /// <summary>
    /// Initializes a new instance of the <see cref="AcquisitionDataTools"/> class.
    /// </summary>
    public AcquisitionDataTools()
    {
      this.acqSignalProcessing = new AcqSignalProcessing();
    }

    /// <summary>
    /// Gets or sets a value indicating whether a low noise mode should be used on the original stitch.
    /// </summary>
    /// <value>Whether to low noise is to be used on original stitch.</value>
    /// <remarks>Note that this only works while the offsets remain stable (no casing, clip move...)</remarks>
    public bool LowNoiseOnOriginalStitch
    {
      get
      {
        return this.acqSignalProcessing.LowNoiseOnOriginalStitch;
      }

      set
      {
        this.acqSignalProcessing.LowNoiseOnOriginalStitch = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether it was needed to skip high gain trace data because of APD oscillation.
    /// </summary>
    /// <value>
    /// <c>true</c> if high gain trace data was skipped because of APD oscillation; otherwise, <c>false</c>.
    /// </value>
    public bool SkipHighGainDueToApdOscillation
    {
      get { return this.acqSignalProcessing.SkipHighGainDueToApdOscillation; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether APD oscillation patch is enabled.
    /// </summary>
    /// <value>
    /// If enabled, and NumberOfAveraging is 1, APD oscillation errors (0.1 dB pk-pk) detected in acqdata will be patched.
    /// </value>
    public bool ApdOscillationPatchEnabled
    {
      get
      {
        return this.acqSignalProcessing.ApdOscillationPatchEnabled;
      }

      set
      {
        this.acqSignalProcessing.ApdOscillationPatchEnabled = value;
      }
    }

    /// <summary>
    /// Gets or sets the additionneal OTDR EP duration for repetition rate analysis in es.
    /// </summary>
    /// <value>
    /// The additioneal OTDR EP duration for repetition rate analysis in es.
    /// </value>
    public int AddedEPForRepRateAnalysis
    {
      get { return this.acqSignalProcessing.AddedEPForRepRateAnalysis; }
      set { this.acqSignalProcessing.AddedEPForRepRateAnalysis = value; }
    }

    /// <summary>
    /// Gets the mean of the last offset one applied. Can be used to analyze the electronic offset.
    /// </summary>
    /// <value>The last offset one average.</value>
    public double LastOffsetOneAverage
    {
      get
      {
        return this.acqSignalProcessing.LastOffsetOneAverage;
      }
    }

    /// <summary>
    /// Changes the fiber characteristics.
    /// </summary>
    /// <param name="fiberCharacteristics">The fiber characteristics.</param>
    /// <param name="secondsPerMeter">The number of seconds per meters relevant to the current acqSignalProcessing (2c).</param>
    public void ChangeFiberCharacteristics(PhysicalFiberCharacteristics fiberCharacteristics, double secondsPerMeter)
    {
      this.acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = fiberCharacteristics.TypicalFiberAttenuation / secondsPerMeter;
      this.acqSignalProcessing.MinAttenuationDbOtdrPerSec = fiberCharacteristics.MinimumFiberAttenuation / secondsPerMeter;
      this.acqSignalProcessing.MaxAttenuationDbOtdrPerSec = fiberCharacteristics.MaximumFiberAttenuation / secondsPerMeter;
    }

    /// <summary>
    /// Gets or sets the pulse origin.
    /// </summary>
    /// <value>The origin in seconds from the beginning of the summed raw datas.</value>
    public double OriginSec
    {
      get
      {
        return this.acqSignalProcessing.OriginSec;
      }

      set
      {
        this.acqSignalProcessing.OriginSec = value;
      }
    }

    /// <summary>
    /// Gets or sets the typical attenuation in db per second.
    /// </summary>
    /// <value>The typical attenuation in db/s.</value>
    public double TypicalAttenuationDbOtdrPerSec
    {
      get
      {
        return this.acqSignalProcessing.TypicalAttenuationDbOtdrPerSec;
      }

      set
      {
        this.acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = value;
      }
    }

    /// <summary>
    /// Gets or sets the maximum attenuation in db per second.
    /// </summary>
    /// <value>The maximum attenuation in db/s.</value>
    public double MaxAttenuationDbOtdrPerSec
    {
      get
      {
        return this.acqSignalProcessing.MaxAttenuationDbOtdrPerSec;
      }

      set
      {
        this.acqSignalProcessing.MaxAttenuationDbOtdrPerSec = value;
      }
    }

    /// <summary>
    /// Gets or sets the mininimum attenuation in db per second.
    /// </summary>
    /// <value>The minimum attenuation in db/s.</value>
    public double MinAttenuationDbOtdrPerSec
    {
      get
      {
        return this.acqSignalProcessing.MinAttenuationDbOtdrPerSec;
      }

      set
      {
        this.acqSignalProcessing.MinAttenuationDbOtdrPerSec = value;
      }
    }

    /// <summary>
    /// Gets or sets the property that indicates whether Differential Gain Analysis should be active or not.
    /// </summary>
    /// <value>The property value.</value>
    public bool EnableDiffGainAnalysis
    {
      get
      {
        return this.acqSignalProcessing != null && this.acqSignalProcessing.EnableDiffGainAnalysis;
      }

      set
      {
        if (this.acqSignalProcessing != null)
        {
          this.acqSignalProcessing.EnableDiffGainAnalysis = value;
        }
      }
    }

    /// <summary>
    /// Accumulates the specified input acquisition with raw data.
    /// </summary>
    /// <param name="inputAcquisition">The input acquisition, raw data they contain will not be added to those in plRawData.</param>
    /// <param name="plRawData">The raw data.</param>
    /// <param name="EPP">The acquisition EPP.</param>
    /// <param name="EI">The acquisition EI.</param>
    /// <param name="EP">The acquisition EP.</param>
    /// <param name="overwriteMode">If set to <c>true</c> overwrite mode is used.</param>
    /// <param name="resultingTrace">The trace resulting of the accumulations to date.</param>
    [CLSCompliant(false)]
    public void Accumulate(AcquisitionData inputAcquisition, uint[] plRawData, ushort EPP, int EI, int EP, bool overwriteMode, SinglePulseTrace resultingTrace)
    {
      this.acqSignalProcessing.Accumulate(inputAcquisition, plRawData, EPP, EI, EP, overwriteMode, resultingTrace);
    }

    /// <summary>
    /// Normalizes and filters the specified acquisition.
    /// </summary>
    /// <param name="inputAcquisition">The input acquisition (this object is changed).</param>
    /// <param name="resultingTrace">The resulting trace.</param>
    /// <param name="skipFilter">When true, the filter is not applied.</param>
    public void NormalizeAndFilter(AcquisitionData inputAcquisition, SinglePulseTrace resultingTrace, bool skipFilter)
    {
      this.acqSignalProcessing.NormalizeAndFilter(inputAcquisition, resultingTrace, skipFilter);
    }

    /// <summary>
    /// Gets the applied phase correction on the last acquisition data accumulated.
    /// </summary>
    /// <value>The phase correction.</value>
    public float[] PhaseCorrection
    {
      get { return this.acqSignalProcessing.PhaseCorrection; }
    }

    /// <summary>
    /// Gets the estimated standard deviation of the signal level in RBS area at the time of phase correction.
    /// </summary>
    /// <value>The standard deviation of samples before and after phase correction is performed.</value>
    public double[] PhaseCorrectionStdLevel
    {
      get
      {
        return this.acqSignalProcessing.PhaseCorrectionStdLevel;
      }
    }

    /// <summary>
    /// Validates the offsets of the specified SinglePulseTrace.
    /// </summary>
    /// <param name="resultingTrace">The SinglePulseTrace to validate.</param>
    /// <returns>True if the considered acqdata had valid offsets and was not updated, false if updated.</returns>
    public bool ValidateOffsets(SinglePulseTrace resultingTrace)
    {
      return this.acqSignalProcessing.ValidateOffsets(resultingTrace);
    }

    /// <summary>
    /// Computes the stitch of the specified dataBeingAdded.
    /// </summary>
    /// <param name="dataBeingAdded">The data being added.</param>
    /// <param name="resultingTrace">The resulting trace.</param>
    /// <param name="overwrite">When true overwrite mode should be used on this stitch.</param>
    public void ComputeStitch(AcquisitionData dataBeingAdded, SinglePulseTrace resultingTrace, bool overwrite)
    {
      this.acqSignalProcessing.ComputeStitch(dataBeingAdded, resultingTrace, overwrite);
    }

    /// <summary>
    /// Applies the linearity correction.
    /// </summary>
    /// <param name="resultingTrace">The resulting trace.</param>
    public void ApplyLinearityCorrection(SinglePulseTrace resultingTrace)
    {
      this.acqSignalProcessing.ApplyLinearityCorrection(resultingTrace);
    }

    /// <summary>
    /// Computes the OTDR trace.
    /// </summary>
    /// <param name="resultingTrace">The resulting trace containing stitched acquisition datas.</param>
    public void ComputeOtdrTrace(SinglePulseTrace resultingTrace)
    {
      this.acqSignalProcessing.ComputeOtdrTrace(resultingTrace);
    }

    /// <summary>
    /// Computes the otdr trace for clone mode.
    /// </summary>
    /// <param name="referenceTrace">The reference trace to use for the cloned sbt ranges.</param>
    /// <param name="resultingTrace">The resulting trace.</param>
    public void ComputeCloneOtdrTrace(SinglePulseTrace referenceTrace, SinglePulseTrace resultingTrace)
    {
      this.acqSignalProcessing.ComputeCloneOtdrTrace(referenceTrace, resultingTrace);
    }

    /// <summary>
    /// The following function was not implemented to keep compatibility with a floating point implementation
    /// </summary>
    /// <param name="value">The value to be logged.</param>
    /// <returns>The logarithm converted to ushort (reminder that APD oscillations will tipically overflow 16 bits).</returns>
    [CLSCompliant(false)]
    public static ushort LogOtdr(float value)
    {
      return StitchAlgorithms.LogOtdr(value);
    }

    /// <summary>
    /// Finds the end of the signal (end of RBS region).
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <returns>The index (sample number) where the end of the signal was found.</returns>
    public static int FindEndOfRBSLevelIndex(AcquisitionData acquisitionData)
    {
      return FindEndOfRBSLevelIndex(acquisitionData, null, false);
    }

    /// <summary>
    /// Finds the end of the signal (end of RBS region).
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <param name="traceLocalErrors">Local errors of the trace with this acquisitionData.</param>
    /// <param name="tailingPatchEnabled">When true tailing patch is enabled.</param>
    /// <returns>The index (sample number) where the end of the signal was found.</returns>
    public static int FindEndOfRBSLevelIndex(AcquisitionData acquisitionData, AcquisitionDataCollection traceLocalErrors, bool tailingPatchEnabled)
    {
      float[] tailingThreshold;
      return FindEndOfRBSLevelIndex(acquisitionData, traceLocalErrors, tailingPatchEnabled, out tailingThreshold);
    }

    /// <summary>
    /// Finds the end of the signal (end of RBS region).
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <param name="traceLocalErrors">Local errors of the trace with this acquisitionData.</param>
    /// <param name="tailingPatchEnabled">When true tailing patch is enabled.</param>
    /// <param name="tailingThreshold">Threshold baseline on tailing correction, if any.</param>
    /// <returns>The index (sample number) where the end of the signal was found.</returns>
    public static int FindEndOfRBSLevelIndex(AcquisitionData acquisitionData, AcquisitionDataCollection traceLocalErrors, bool tailingPatchEnabled, out float[] tailingThreshold)
    {
      // Pulse width in samples, floored and held at one or more so the averaging window below is
      // never zero. Example: 1e-6 s pulse over 2.5e-9 s sampling gives 400 samples.
      int impulsionWidthSamples = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT));
      // The median window spans five pulse widths but never exceeds the data length, so short
      // acquisitions still get a valid window.
      int averagingLength = Math.Min(5 * impulsionWidthSamples, acquisitionData.SummedSamples.Length);
      // The noise floor of a median over averagingLength samples falls as the square root of the
      // window size; the factor of 10 puts the end-of-signal threshold 10 RMS above it. Example:
      // RMS 100 with a 2000 sample window gives 10*100/44.7, about 22.4.
      double averagedSamplesNoise = 10 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(averagingLength);

      // Pulse width correction when applied
      if (acquisitionData.NominalPulseWidth > 900e-9)
      {
        // Longer pulses raise the threshold further. The added term is zero up to 1 us and grows
        // linearly to 4 at 20 us. Example: 10 us gives 4*(9e-6/19e-6), about 1.89, so the
        // multiplier becomes about 3.39.
        double linearCorrectionPerMeterOtdr = 4 * Math.Max(0, (acquisitionData.NominalPulseWidth - 1e-6) / 19e-6);
        averagedSamplesNoise *= (1.5 + linearCorrectionPerMeterOtdr);
      }

      // On 1624EX for GPON, high ratio between ref and sig at end of RBS causes APD tailing issue, we then have no easy way to find accurately end of sig.
      float[] sourceData = acquisitionData.SummedSamples;
      double[] averagedSamples = new double[sourceData.Length];
      // A sliding median rather than a mean, so isolated spikes do not push the end point out.
      DspTools.FastMedianSliding(sourceData, 0, sourceData.Length - 1, averagingLength, averagedSamples);

      // Every entry stays zero unless a tailing error below fills it. A zero threshold in the
      // forward search means every started sample counts as signal.
      tailingThreshold = new float[sourceData.Length];
      int tailingEndIndex = 0;
      int tailingStartFarEnend = 0;
      bool hasTailingPatch = false;
      if (traceLocalErrors != null && traceLocalErrors.Count > 0)
      {
        // Default linear scaling for the tailing threshold. It is lowered to 6.3 only when a
        // twelve-meter stage pole of 2000 or less is present and the TzCode is 49 or more.
        double tailingLinearScaling = 16; // 12dB => 6.3; 16dB => 2.5
        if (acquisitionData.TzCode >= 49)
        {
          foreach (PonTailingCorrection ponTailingCorrection in acquisitionData.PonTailingCorrectionList)
          {
            if ((ponTailingCorrection.RxStage == RxStage.TwelveMeters) && (ponTailingCorrection.Pole <= 2000))
            {
              tailingLinearScaling = 6.3;
              break;
            }
          }
        }

        foreach (AcquisitionData localError in traceLocalErrors)
        {
          if (localError.LocalErrorType != AcquisitionDataLocalErrorType.Tailing)
          {
            continue;
          }

          hasTailingPatch = true;
          // The local error's start is converted with both time bases. One gives the write offset
          // in this acquisition and the other the read index inside the error data, so the two
          // arrays stay aligned in trace time.
          int timeOffset = acquisitionData.ConvertTraceTimeToSampleIndex(localError.RangeStart);
          int rbsIndex = localError.ConvertTraceTimeToSampleIndex(localError.RangeStart);
          // Keep the farthest tailing start and end across all tailing errors. Later these decide
          // whether the end index is cut back to the last good point.
          tailingStartFarEnend = Math.Max(tailingStartFarEnend, acquisitionData.ConvertTraceTimeToSampleIndex(localError.RangeStart));
          tailingEndIndex = Math.Max(tailingEndIndex, acquisitionData.ConvertTraceTimeToSampleIndex(localError.RangeEnd));
          // The error samples are rescaled into this acquisition's normalization, then lifted by
          // the RMS noise so that zero-level error samples still give a non-zero threshold.
          double normRatio = localError.NormalizationFactor / acquisitionData.NormalizationFactor * tailingLinearScaling;
          // Both bounds are checked: the error may be longer than the space left in this
          // acquisition's array after the offset.
          for (int rbsIndex2 = rbsIndex; rbsIndex2 < localError.SummedSamples.Length && rbsIndex2 + timeOffset < tailingThreshold.Length; rbsIndex2++)
          {
            tailingThreshold[rbsIndex2 + timeOffset] = (float)(localError.SummedSamples[rbsIndex2] * normRatio + acquisitionData.UnfilteredRawDataRmsNoise);
          }
        }
      }

      // The signal must first rise above a tenth of the expected injection, or above twice the
      // noise threshold, before an end can be declared. This keeps leading low samples from being
      // taken as the end.
      double startLevelThreshold = Math.Max(acquisitionData.ExpectedInjectionLinear / 10, averagedSamplesNoise * 2);
      int endIndex = FindEndOfSignalIndexForward(averagedSamples, startLevelThreshold, averagedSamplesNoise, tailingThreshold);

      // Handle good 1RP ADCFPGA version...
      if (hasTailingPatch && acquisitionData.NominalPulseWidth >= 1e-6 && tailingPatchEnabled && !CheckSlowApdPolesArePresent(acquisitionData))
      {
        // The index is clamped to whichever is smaller, so both arrays are read inside the shown
        // range.
        int goodCutAtValue = Math.Min(tailingEndIndex, endIndex);
        // The end lands within 10 pulse widths after the tailing end, and the level there is still
        // within 10 times the tailing threshold. In that case the end is taken as caused by
        // tailing, and the trace is cut at the farthest tailing start instead.
        if ((endIndex < tailingEndIndex + 10 * impulsionWidthSamples) && (averagedSamples[goodCutAtValue] < tailingThreshold[goodCutAtValue] * 10))
        {
          endIndex = tailingStartFarEnend; // terminate trace a "last good point"
        }
      }

      return endIndex;
    }

    /// <summary>
    /// Sample standard deviation over the inclusive range [startIndex, stopIndex], using the sum
    /// and square-sum form. Abs guards against a small negative result from rounding. A
    /// single-sample range divides by zero.
    /// </summary>
    private static double EvaluateRmsNoise(double[] data, int startIndex, int stopIndex, out double mean)
    {
      double sum = 0;
      double squareSum = 0;

      for (int i = startIndex; i <= stopIndex; i++)
      {
        squareSum += (data[i] * data[i]);
        sum += (data[i]);
      }

      int n = stopIndex - startIndex + 1;

      mean = sum / n;

      double rmsNoise = Math.Sqrt(Math.Abs((squareSum - ((sum * sum) / n)) / (n - 1)));
      return rmsNoise;
    }

    /// <summary>
    /// True when any one-kilometer stage pole is below 10000. In that case the tailing cut-back in
    /// FindEndOfRBSLevelIndex is skipped.
    /// </summary>
    private static bool CheckSlowApdPolesArePresent(AcquisitionData acquisitionData)
    {
      foreach (PonTailingCorrection item in acquisitionData.PonTailingCorrectionList)
      {
        if (item.RxStage == RxStage.OneKilometer && item.Pole < 10000)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Finds the end of the signal (end of RBS region) using specified threshold.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <param name="threshold">The threshold.</param>
    /// <returns>
    /// The index (sample number) where the end of the signal was found.
    /// </returns>
    public static int FindEndOfRBSLevelIndex(AcquisitionData acquisitionData, double threshold)
    {
      int impulsionWidthSamples = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT));
      int averagingLength = Math.Min(5 * impulsionWidthSamples, acquisitionData.SummedSamples.Length);

      float[] sourceData = acquisitionData.SummedSamples;
      double[] averagedSamples = new double[sourceData.Length];
      DspTools.FastMedianSliding(sourceData, 0, sourceData.Length - 1, averagingLength, averagedSamples);

      // This noise value is computed but the search below uses the caller's threshold directly.
      double averagedSamplesNoise = 5 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(Math.Min(averagingLength, 20));
      // The start threshold is scaled by TotalAveraging because SummedSamples hold sums, not
      // averages. It is capped at saturation so a saturated trace can still start.
      double startLevelThreshold = Math.Max(acquisitionData.ExpectedInjectionLinear * acquisitionData.TotalAveraging / 10, threshold * 2);
      startLevelThreshold = Math.Min(startLevelThreshold, acquisitionData.SaturationLevelLinear * acquisitionData.TotalAveraging);

      int endIndex = FindEndOfSignalIndexForward(averagedSamples, startLevelThreshold, threshold, null);

      return endIndex;
    }

    /// <summary>
    /// Finds the index where a signal attenuation is reached.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data that contain the signal.</param>
    /// <param name="attenuationTarget">The required attenuation.</param>
    /// <returns>The index where the attenuation was found.</returns>
    public static int FindAttenuationOfRBSIndex(AcquisitionData acquisitionData, double attenuationTarget)
    {
      // The expected injection level can be in error by several db and so
      // the requested att. can't be reached even setting ref att different than 0db.
      // Set it to acq data saturation not to generate error when the targeted
      // attenuation can't be found (the limit in this case is the saturation of the signal).
      double refAttLinear = acquisitionData.ExpectedInjectionLinear / Math.Pow(10, attenuationTarget / 5);
      refAttLinear = Math.Min(acquisitionData.SaturationLevelLinear, refAttLinear);
      // Converted from a per-sample level into the summed-sample scale (decimation times
      // averages).
      refAttLinear = refAttLinear * acquisitionData.NumberOfAddedSamplesDecimation * acquisitionData.NumberOfAverages;
      return FindEndOfRBSLevelIndex(acquisitionData, refAttLinear);
    }

    /// <summary>
    /// Finds the end of the signal (snr=8 db relative to the specified noise).
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <returns>The index (sample number) where the end of the signal was found.</returns>
    public static int FindEndOfSignalIndex(AcquisitionData acquisitionData)
    {
      return FindEndOfSignalIndex(acquisitionData, 8.0);
    }

    /// <summary>
    /// Finds the end of the signal (snr=linearSnr relative to the specified noise).
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <param name="linearSnr">The linear SNR.</param>
    /// <returns>The index (sample number) where the end of the signal was found.</returns>
    public static int FindEndOfSignalIndex(AcquisitionData acquisitionData, double linearSnr)
    {
      int impulsionWidthSamples = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT));
      // Here the window is a single pulse width, unlike the five-pulse median used for RBS.
      int averagingLength = Math.Min(impulsionWidthSamples, acquisitionData.SummedSamples.Length);

      float[] sourceData = acquisitionData.SummedSamples;

      /////////////////////////////////////////////////////////////////////////////
      // This is a cheap way to prevent early APD oscillations and yet benefit from linear SNR after the end of the RBS
      ////////////////////////////////////////////////////////////////////////////

      linearSnr = Math.Max(8.0, linearSnr);
      double averagedSamplesNoise = linearSnr * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(averagingLength);
      // The threshold is scaled to a sum over the window, because the running value below is a
      // window sum and not a mean.
      averagedSamplesNoise *= averagingLength;

      double mean = 0;
      int i = sourceData.Length;

      // First fill: sum the last averagingLength samples. The forget factor is close enough to one
      // to act as a plain sum.
      while (i > sourceData.Length - averagingLength)
      {
        i--;
        mean = sourceData[i] + (mean * ForgetFactor);
      }

      // Slide the window backward, dropping the sample that leaves on the right, until the sum
      // reaches the threshold or index 0 is hit. Returns 0 if the signal never reaches the
      // threshold.
      while ((i > 0) && (mean < averagedSamplesNoise))
      {
        i--;
        mean -= sourceData[i + averagingLength];
        mean = sourceData[i] + (mean * ForgetFactor);
      }

      int endIndex = i;

      return endIndex;
    }

    /// <summary>
    /// Backward scan returning the last index above the threshold. Returns 0 when none is above,
    /// the same as when only sample 0 is above.
    /// </summary>
    private static int FindEndOfSignalIndex(float[] samples, double noiseThreshold)
    {
      int i = samples.Length;
      bool stop = false;
      while ((i > 0) && !stop)
      {
        i--;
        stop = samples[i] > noiseThreshold;
      }

      int endIndex = i;

      return endIndex;
    }

    /// <summary>
    /// Finds the end of the signal by comparing samples with threshold starting at the last sample and going backwards.
    /// </summary>
    /// <param name="samples">The sample list to look in.</param>
    /// <param name="threshold">The threshold.</param>
    /// <returns>The index of the last sample above the threshold.</returns>
    public static int FindEndOfSignalIndexBackward(double[] samples, double threshold)
    {
      int i = samples.Length;
      bool stop = false;
      while ((i > 0) && !stop)
      {
        i--;
        stop = samples[i] > threshold;
      }

      int endIndex = i;

      return endIndex;
    }

    /// <summary>
    /// Finds the end of the signal by comparing samples with threshold starting at the second sample and going forwards.
    /// </summary>
    /// <param name="samples">The sample list to look in.</param>
    /// <param name="threshold">The threshold.</param>
    /// <returns>The index of the first sample below the threshold.</returns>
    public static int FindEndOfSignalIndexForward(double[] samples, double threshold)
    {
      int i = 0;
      int SamplesLast = samples.Length - 1;

      bool stop = false;
      while ((i < SamplesLast) && !stop)
      {
        i++;
        stop = samples[i] < threshold;
      }

      return i;
    }

    /// <summary>
    /// Without tailing data, returns the sample just before the first post-start sample at or under
    /// the threshold. With tailing data, returns the last started sample above its tailing
    /// threshold, checked up to the stop point. Returns 0 if the start threshold is never crossed.
    /// </summary>
    private static int FindEndOfSignalIndexForward(double[] samples, double startThreshold, double threshold, float[] tailingThreshold)
    {
      int i = 0;
      int EndIndex = 0;
      bool signalStarted = false;

      if (tailingThreshold == null)
      {
        for (i = 0; i < samples.Length; i++)
        {
          signalStarted |= samples[i] > startThreshold;
          if (signalStarted && samples[i] <= threshold)
          {
            // If the stop condition hits at the very sample that started the signal at index 0,
            // this yields -1.
            EndIndex = i - 1; // Point just under the end of the SNR
            break;
          }
        }
      }
      else
      {
        // Does not stop where signal rise between A and B but continue until SNR is reached.
        for (i = 0; i < samples.Length; i++)
        {
          signalStarted |= samples[i] > startThreshold;
          if (signalStarted)
          {
            // Samples at or below their tailing threshold do not move the end, so a rise that is
            // only tailing is ignored. The end stays at the last real signal sample.
            if (samples[i] > tailingThreshold[i])
            {
              EndIndex = i;
            }

            if (samples[i] <= threshold)
            {
              break;
            }
          }
        }
      }

      if (signalStarted)
      {
        return EndIndex;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Finds the index where a signal attenuation is reached.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data that contain the signal.</param>
    /// <param name="attenuationTarget">The required attenuation.</param>
    /// <returns>The index where the attenuation was found.</returns>
    public static int FindAttenuationOfSignalIndex(AcquisitionData acquisitionData, double attenuationTarget)
    {
      int impulsionWidthSamples = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT));
      int averagingLength = Math.Min(impulsionWidthSamples, acquisitionData.SummedSamples.Length);

      float[] averagedSamples = new float[acquisitionData.SummedSamples.Length];
      // Sliding mean over one pulse width. FindEndOfSignalIndex below scans these means backward.
      DspTools.MeanSliding(acquisitionData.SummedSamples, 0, averagedSamples.Length, averagingLength, averagedSamples);

      // The expected injection level can be in error by several db and so
      // the requested att. can't be reached even setting ref att different than 0db.
      // Set it to acq data saturation not to generate error when the targeted
      // attenuation can't be found (the limit in this case is the saturation of the signal).
      double refAttLinear = acquisitionData.ExpectedInjectionLinear / Math.Pow(10, attenuationTarget / 5);
      refAttLinear = Math.Min(acquisitionData.SaturationLevelLinear, refAttLinear);
      refAttLinear = refAttLinear * acquisitionData.NumberOfAddedSamplesDecimation * acquisitionData.NumberOfAverages;

      double dB6NoiseLevel = 6 * acquisitionData.UnfilteredRawDataRmsNoise / Math.Sqrt(averagingLength);
      // Never search below about 6 RMS of the averaged noise, so the result does not land in
      // noise.
      refAttLinear = Math.Max(refAttLinear, dB6NoiseLevel);
      // Half a window is taken off to offset the delay of the sliding mean. The result is clamped
      // at 0.
      int endIndex = Math.Max(0, FindEndOfSignalIndex(averagedSamples, refAttLinear) - (averagingLength / 2));

      return endIndex;
    }

    /// <summary>
    /// Finds the index where a power threshold is met.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data that contain the power.</param>
    /// <param name="powerThreshold">The power threshold.</param>
    /// <returns>The sample index where the power threshold is met.</returns>
    public static int FindPowerThresholdSampleIndex(AcquisitionData acquisitionData, double powerThreshold)
    {
      int samplePwrThreshold = FindEndOfSignalPower(acquisitionData, powerThreshold);
      return samplePwrThreshold;
    }

    /// <summary>
    /// Finds the power threshold sample index mean sliding.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <param name="powerThreshold">The power threshold.</param>
    /// <returns>
    /// The sample index where the power threshold is met.
    /// </returns>
    public static int FindPowerThresholdSampleIndexMeanSliding(AcquisitionData acquisitionData, double powerThreshold)
    {
      // Window of 0.75 pulse widths, truncated. A zero result makes the threshold zero and the
      // window empty.
      int impulsionWidthSamples = (int)(acquisitionData.NominalPulseWidth * 0.75 / acquisitionData.DeltaT);
      // Power in watts becomes LSB, then is scaled to a window sum over the summed samples. It is
      // capped at Fresnel saturation so a reachable threshold is always used.
      double pwrThreshold = powerThreshold / acquisitionData.WattPerLsb * acquisitionData.TotalAveraging * impulsionWidthSamples;
      pwrThreshold = Math.Min(pwrThreshold, acquisitionData.FresnelSaturationLevelLinear * acquisitionData.TotalAveraging * impulsionWidthSamples);

      float[] sourceData = acquisitionData.SummedSamples;
      int endIndex = sourceData.Length - 1;
      float mean = 0;

      // Pre-sum the last window, then slide backward until the window sum passes the threshold.
      while (endIndex >= sourceData.Length - impulsionWidthSamples)
      {
        mean += sourceData[endIndex];
        endIndex--;
      }

      // The sliding loop continues from the sample just before the pre-filled window.
      while (endIndex >= 0)
      {
        mean -= sourceData[endIndex + impulsionWidthSamples];
        mean += sourceData[endIndex];
        if (mean > pwrThreshold)
        {
          break;
        }

        endIndex--;
      }

      // Returns the right edge of the window that crossed. Returns impulsionWidthSamples - 1 when
      // nothing crossed.
      int samplePwrThreshold = endIndex + impulsionWidthSamples;
      return samplePwrThreshold;
    }

    /// <summary>
    /// Finds the last RBS saturated point.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <returns>Index where the last RBS saturated point was found.</returns>
    public static int FindLastRbsSaturatedPoint(AcquisitionData acquisitionData)
    {
      // Per-sample saturation in summed-sample units (decimation times averages).
      double saturationLevel = acquisitionData.SaturationLevelLinear * acquisitionData.NumberOfAddedSamplesDecimation * acquisitionData.NumberOfAverages;

      // Use full data with this => Otdr has no really starting point samplingDelay < TimeToOutputConnectorInternalSamples * (1 - dr)
      int sampleIndex = FindEndOfSignalIndex(acquisitionData.SummedSamples, saturationLevel);
      return sampleIndex;
    }

    /// <summary>
    /// Finds the last saturated fresnel point.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <returns>Sample index where last saturated fresnel was found.</returns>
    public static int FindLastFresnelSaturatedPoint(AcquisitionData acquisitionData)
    {
      double saturationLevel = acquisitionData.FresnelSaturationLevelLinear * acquisitionData.NumberOfAddedSamplesDecimation * acquisitionData.NumberOfAverages;

      // Use full data with this => Otdr has no really starting point samplingDelay < TimeToOutputConnectorInternalSamples * (1 - dr)
      int sampleIndex = FindEndOfSignalIndex(acquisitionData.SummedSamples, saturationLevel);
      return sampleIndex;
    }

    /// <summary>
    /// find the last saturated fresnel point. This function quick but comes with a price. It may find early saturation points.
    /// </summary>
    /// <param name="acquisitionData">The acquisition data.</param>
    /// <returns>Sample index where the last saturated fresnel point was found.</returns>
    public static int FindLastFresnelSaturatedPointFast(AcquisitionData acquisitionData)
    {
      // Steps of a third of a pulse width. Narrower saturated regions between steps can be missed,
      // and the first hit from the end is reported at step resolution.
      int jump = Math.Max(1, (int)Math.Floor(acquisitionData.NominalPulseWidth / acquisitionData.DeltaT / 3.0));

      int j = acquisitionData.SummedSamples.Length;
      float saturationLevel = (float)(acquisitionData.FresnelSaturationLevelLinear * acquisitionData.TotalAveraging);
      bool saturationFound = false;

      while ((j > jump) && !saturationFound)
      {
        j -= jump;
        saturationFound = acquisitionData.SummedSamples[j] > saturationLevel;
      }

      // A scan that reaches the first jump without a hit returns 0. A hit at index jump or lower
      // is also reported as 0.
      if (j <= jump)
      {
        j = 0;
      }

      return j;
    }

    /// <summary>
    /// Trims the acq data to the specified ranges.
    /// </summary>
    /// <param name="acqDataSource">The acq data.</param>
    /// <param name="traceTimeStart">The trace time start.</param>
    /// <param name="traceTimeEnd">The trace time end.</param>
    /// <returns>Reduced version of the acq data specified. Trim by clone without samples.</returns>
    public static AcquisitionData TrimAcqData(AcquisitionData acqDataSource, double traceTimeStart, double traceTimeEnd)
    {
      if (acqDataSource == null)
      {
        return null;
      }

      // Times before one sample period are forced to index 0.
      int samplesIndexStart = acqDataSource.ConvertTraceTimeToSampleIndex(traceTimeStart);
      if (traceTimeStart < acqDataSource.DeltaT)
      {
        samplesIndexStart = 0;
      }

      // let SampleIndexStart can be -1 when using PSD<0 to cover samples before PSD.

      // Handle clone
      if (acqDataSource.SummedSamples == null)
      {
        // When trying to trim without data => return same data or null.
        if ((traceTimeStart >= acqDataSource.RangeEnd) || (traceTimeEnd <= acqDataSource.RangeStart))
        {
          return null;
        }

        AcquisitionData result = acqDataSource.CloneWithoutSamples();
        result.OriginalAcquisitionData = acqDataSource;
        result.RangeStart = Math.Max(acqDataSource.RangeStart, traceTimeStart);
        result.RangeEnd = Math.Min(acqDataSource.RangeEnd, traceTimeEnd);

        // Adjust PSD based on new range
        if (acqDataSource.PulseSamplingDelay < acqDataSource.DeltaT)
        {
          // When the PSD start from 0 and is shifted (internal samples we remove, this PSD becomes negative
          result.PulseSamplingDelay = Math.Max(0, result.RangeStart - acqDataSource.RangeStart) - acqDataSource.PulseSamplingDelay;
        }
        else
        {
          // The delay is shifted by the trimmed span. Only the clamped, non-negative part of the
          // start change counts.
          result.PulseSamplingDelay += Math.Max(0, result.RangeStart - acqDataSource.RangeStart);
        }

        return result;
      }

      // Fetch the raw samples
      int samplesIndexEnd = acqDataSource.ConvertTraceTimeToSampleIndex(traceTimeEnd);

      // When trying to trim without data => return same data or null.
      if (samplesIndexEnd <= 0 || samplesIndexStart >= (acqDataSource.SummedSamples.Length - 1))
      {
        return null;
      }
      else if (samplesIndexStart == 0 && samplesIndexEnd == acqDataSource.SummedSamples.Length - 1)
      {
        return acqDataSource;
      }

      if (samplesIndexEnd - samplesIndexStart < 1)
      {
        // Throws for a window of one sample or a reversed window.
        throw new ArgumentException("End time must be greater than start time.");
      }

      AcquisitionData clonedAcqData = acqDataSource.CloneWithoutSamples();
      clonedAcqData.OriginalAcquisitionData = acqDataSource;

      // We want to keep only the sub-data between the range, but as we want
      // the best accuracy, we need to allocate and fill the raw data considering
      // that exceeding data will be discarded.
      if (samplesIndexStart < 0)
      {
        samplesIndexStart = 0;
      }

      if (samplesIndexEnd > (acqDataSource.SummedSamples.Length - 1))
      {
        samplesIndexEnd = acqDataSource.SummedSamples.Length - 1;
      }

      // The offset samples are shared by reference with the source, not copied.
      clonedAcqData.SummedOffsetSamples = acqDataSource.SummedOffsetSamples;
      int newDataLength = samplesIndexEnd - samplesIndexStart + 1;
      clonedAcqData.SummedSamples = new float[newDataLength];
      Array.Copy(acqDataSource.SummedSamples, samplesIndexStart, clonedAcqData.SummedSamples, 0, newDataLength);

      // A negative delay whose range start lies inside the window keeps the source range start and
      // delay unchanged.
      if (acqDataSource.PulseSamplingDelay < -0.00000001 && acqDataSource.RangeStart > traceTimeStart && acqDataSource.RangeStart < traceTimeEnd)
      {
        // We are dealing with a clip that was not hit by the full RBS.
      }
      else
      {
        if (acqDataSource.PulseSamplingDelay < -0.00000001)
        {
          // A negative delay is reset to 0 before the trimmed start is added, so the result's
          // delay counts from sample 0.
          clonedAcqData.PulseSamplingDelay = 0;
        }

        clonedAcqData.PulseSamplingDelay += (samplesIndexStart * clonedAcqData.DeltaT);
        // The range start never moves before the source's range start.
        clonedAcqData.RangeStart = Math.Max(acqDataSource.RangeStart, acqDataSource.ConvertSampleIndexToTraceTime(samplesIndexStart));
      }

      clonedAcqData.RangeEnd = acqDataSource.ConvertSampleIndexToTraceTime(samplesIndexEnd);

      return clonedAcqData;
    }

    /// <summary>
    /// Removes the noise sections and split acquired acquisition data into multiple acquisition data.
    /// </summary>
    /// <param name="acqData">Source acquisition data.</param>
    /// <returns>An new collection of acquisition datas that are reduced so that no excessive noise remains.</returns>
    public static AcquisitionDataCollection RemoveNoiseSectionsAndSplitAcqData(AcquisitionData acqData)
    {
      // Defaults: split only when at least 30% of the range is saved, and only for more than 10000
      // samples.
      return RemoveNoiseSectionsAndSplitAcqData(acqData, 0.3, 10000);
    }

    /// <summary>
    /// Removes the noise sections and split acquired acquisition data into multiple acquisition data.
    /// </summary>
    /// <param name="acqData">Source acquisition data.</param>
    /// <param name="sampleSavingRatioThreshold">The ratio threshold, below the split will be performed.</param>
    /// <param name="totalNumberOfSamplesThreshold">The number of sample threshold below which split will not be attempted.</param>
    /// <returns>
    /// An new collection of acquisition datas that are reduced so that no excessive noise remains.
    /// </returns>
    public static AcquisitionDataCollection RemoveNoiseSectionsAndSplitAcqData(AcquisitionData acqData, double sampleSavingRatioThreshold, int totalNumberOfSamplesThreshold)
    {
      // Returns the whole acquisition as the only item when there is no data, the data is short,
      // no long noise zone is found, or the saving is too small. Otherwise returns the kept pieces
      // in time order.
      AcquisitionDataCollection result = new AcquisitionDataCollection();
      List<StartEndTimeValues> saturatedZonesStartAndEnd = new List<StartEndTimeValues>(20);
      if (acqData.SummedSamples == null)
      {
        // No source data
        result.Add(acqData);
        return result;
      }

      if (acqData.SummedSamples.Length <= totalNumberOfSamplesThreshold)
      {
        // The number of sample is below threshold, do not waste time on it.
        // This only make sense in a trace long enough
        result.Add(acqData);
        return result;
      }

      float[] averagedSamples = new float[acqData.SummedSamples.Length];

      // Compute the min rRMS size window
      // Using 2/pi/Bw => Time constant to go to 1/e needs to be windowed
      // Then adding nominal pulse width
      // Then adding some noise to not filter too much at one pole so we measure near the end of the signal.
      double pulseBandwidth = 2 / (Math.PI * 2 * acqData.Bandwidth) + acqData.NominalPulseWidth;
      // Half that time in samples, at least 2.
      int movingAvgWindow = (int)Math.Round(Math.Max(2, 0.5 * pulseBandwidth / acqData.DeltaT));

      // Compute the raw data filtered (this is required to successfully split on low amplitude signal)
      DspTools.MeanSliding(acqData.SummedSamples, 0, averagedSamples.Length, movingAvgWindow, averagedSamples);

      // Threshold of 5 times the RMS noise of a window mean.
      double rmsNoiseThreshold = 5 * acqData.UnfilteredRawDataRmsNoise / Math.Sqrt(movingAvgWindow);
      // A noise zone must span at least 10% of the range or 50 pulse widths, whichever is longer,
      // to be removed.
      double minHighLowSize = Math.Max(0.10 * (acqData.RangeEnd - acqData.RangeStart), 50 * acqData.NominalPulseWidth);
      int minHighLowSizeSamples = (int)(minHighLowSize / acqData.DeltaT);
      int startConfirmationSamples = 4 * movingAvgWindow;

      // Enough time to stabilize at beginning of acquisition.
      double rangeStartOffset = Math.Max(1e-6, 20 * pulseBandwidth);

      // End of acquisition is a sharp edge, 2 pulse at 14, 10 at less is ok.
      double rangeEndOffset = Math.Max(5e-7, 10 * pulseBandwidth);

      // Search zones where data doesn't go higher than required level, there can be other "saturated" zone in these main zones.
      int samplesAboveThreshold = 0;
      int samplesBelowTheHreshold = 0;
      int samplesStartTemporary = -1;
      int samplesStart = 0;

      int rightEdgeOfNonAveredSampleWindow = averagedSamples.Length - movingAvgWindow;
      while (samplesStart < averagedSamples.Length)
      {
        // The counter names are reversed: "above" counts samples below the noise threshold, which
        // are in noise.
        if (averagedSamples[samplesStart] < rmsNoiseThreshold)
        {
          samplesAboveThreshold++;
          samplesBelowTheHreshold = 0;
        }
        else
        {
          samplesBelowTheHreshold++;
          samplesAboveThreshold = 0;
        }

        // A noise zone opens after 4 windows of consecutive noise samples. Its start is set back
        // to where the run began.
        if ((samplesAboveThreshold == startConfirmationSamples) && (samplesStartTemporary < 0))
        {
          samplesStartTemporary = samplesStart - samplesAboveThreshold;
        }

        // The start test is "> 0", so a zone starting at index 0 is never closed here or below.
        // Leading zones are handled later.
        if ((samplesStartTemporary > 0) && (samplesBelowTheHreshold >= movingAvgWindow))
        {
          int endIndex = samplesStart - movingAvgWindow;
          if ((endIndex - samplesStartTemporary) > minHighLowSizeSamples)
          {
            StartEndTimeValues item = new StartEndTimeValues();
            // Zone edges are pulled inward: the start by at least 1 us and the end by at least 0.5
            // us, so settling edges are kept as signal.
            item.traceTimeStart = acqData.ConvertSampleIndexToTraceTime(samplesStartTemporary) + rangeStartOffset;
            item.traceTimeEnd = acqData.ConvertSampleIndexToTraceTime(endIndex) - rangeEndOffset;
            saturatedZonesStartAndEnd.Add(item);
          }

          samplesStartTemporary = -1;
        }

        samplesStart++;
      }

      if (samplesStartTemporary > 0)
      {
        // A region has still not ended...
        StartEndTimeValues item = new StartEndTimeValues();
        item.traceTimeStart = acqData.ConvertSampleIndexToTraceTime(samplesStartTemporary) + rangeStartOffset;
        item.traceTimeEnd = acqData.ConvertSampleIndexToTraceTime(averagedSamples.Length - 1);
        saturatedZonesStartAndEnd.Add(item);
      }

      if (saturatedZonesStartAndEnd.Count == 0)
      {
        result.Add(acqData);
        return result;
      }

      // A first zone that starts at the trace origin is dropped. If it is the only zone, the
      // acquisition is kept whole.
      if (((acqData.PulseSamplingDelay < 0) && (saturatedZonesStartAndEnd[0].traceTimeStart < 1e-6)) || ((acqData.PulseSamplingDelay >= 0) && (saturatedZonesStartAndEnd[0].traceTimeStart <= 0)))
      {
        if (saturatedZonesStartAndEnd.Count == 1)
        {
          result.Add(acqData);
          return result;
        }
        else
        {
          // Remove the region at start that is saturated
          saturatedZonesStartAndEnd.RemoveAt(0);
        }
      }

      // Compute total sample saving
      double rangeStart = acqData.ConvertSampleIndexToTraceTime(0);
      // The saving ratio is measured against the range minus one trailing window, in trace time
      // rather than samples.
      double rangeEnd = acqData.ConvertSampleIndexToTraceTime(rightEdgeOfNonAveredSampleWindow);
      double savedSamples = 0;
      foreach (StartEndTimeValues item in saturatedZonesStartAndEnd)
      {
        savedSamples += item.traceTimeEnd - item.traceTimeStart;
      }

      // Save effort if overview savings are too small
      if ((savedSamples / (rangeEnd - rangeStart)) < sampleSavingRatioThreshold)
      {
        result.Add(acqData);
        return result;
      }

      // Loop on saturated zones
      for (int zoneIndex = 0; zoneIndex < saturatedZonesStartAndEnd.Count; zoneIndex++)
      {
        double shortTrimStart = 0;
        double shortTrimEnd = 0;

        // The 2 following conditions determine region to remove in the signal
        if ((zoneIndex == 0) && (saturatedZonesStartAndEnd[0].traceTimeStart > rangeStart))
        {
          // Trim start
          AcquisitionData trimmedAcqData = TrimAcqData(acqData, rangeStart, saturatedZonesStartAndEnd[zoneIndex].traceTimeStart);
          result.Add(trimmedAcqData);
        }

        if (zoneIndex < (saturatedZonesStartAndEnd.Count - 1))
        {
          // The kept pieces lie between one zone's end and the next zone's start, then after the
          // last zone up to rangeEnd.
          shortTrimStart = saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd;
          shortTrimEnd = saturatedZonesStartAndEnd[zoneIndex + 1].traceTimeStart;
        }

        if ((zoneIndex == (saturatedZonesStartAndEnd.Count - 1)) && (saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd < rangeEnd))
        {
          // Trim End
          shortTrimStart = saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd;
          shortTrimEnd = rangeEnd;
        }

        // Perform trim if required
        if (shortTrimEnd > shortTrimStart)
        {
          AcquisitionData trimmedAcqData = TrimAcqData(acqData, shortTrimStart, shortTrimEnd);
          result.Add(trimmedAcqData);
        }
      }

      return result;
    }

    /// <summary>
    /// Removes the noise sections and split acquired acquisition data into multiple acquisition data.
    /// </summary>
    /// <param name="acqData">Source acquisition data.</param>
    /// <param name="sampleSavingRatioThreshold">The ratio threshold, below the split will be performed.</param>
    /// <param name="totalNumberOfSamplesThreshold">The number of sample threshold below which split will not be attempted.</param>
    /// <param name="minSNR">Sets the minimum SNR to help split on data.</param>
    /// <returns>An new collection of acquisition datas that are reduced so that no excessive noise remains.</returns>
    public static AcquisitionDataCollection RemoveNoiseSectionsAndSplitAcqData(AcquisitionData acqData, double sampleSavingRatioThreshold, int totalNumberOfSamplesThreshold, double minSNR)
    {
      // The performance counter begin and end must stay paired; this overload therefore has a
      // single exit.
      OtdrPerformanceCounterCategory.Current.RemoveNoiseSectionsBegin();

      // Minimum SNR clamped to 3 dB, then taken to linear. Example: 8 dB gives 10^1.6, about 39.8.
      double minSnrLinear = Math.Pow(10, Math.Max(3.0, minSNR) / 5);
      AcquisitionDataCollection result = new AcquisitionDataCollection();
      List<StartEndTimeValues> saturatedZonesStartAndEnd = new List<StartEndTimeValues>(20);
      if (acqData.SummedSamples == null)
      {
        // No source data
        result.Add(acqData);
      }
      else if (acqData.SummedSamples.Length <= totalNumberOfSamplesThreshold)
      {
        // The number of sample is below threshold, do not waste time on it.
        // This only make sense in a trace long enough
        result.Add(acqData);
      }
      else
      {
        float[] sourceData = acqData.SummedSamples;

        // Compute the min RMS size window
        // Using 2/pi/Bw => Time constant to go to 1/e needs to be windowed
        // Then adding nominal pulse width
        // Then adding some noise to not filter too much at one pole so we measure near the end of the signal.
        double pulseBandwidth = 2 / (Math.PI * 2 * acqData.Bandwidth) + acqData.NominalPulseWidth;
        int movingAvgWindow = (int)Math.Round(Math.Max(2, 0.5 * pulseBandwidth / acqData.DeltaT));

        // The active threshold is based on the minimum SNR over a pulse wide window,
        // the inactive thresholds add or remove 4 RMS noise of the moving average window.
        int averagingWindowForRms = (int)Math.Round(pulseBandwidth / acqData.DeltaT);
        // The active threshold is the window-mean noise times the minimum SNR. The pre and post
        // thresholds sit 4 window RMS above and below it, giving hysteresis.
        double noiseThresholdActive = acqData.UnfilteredRawDataRmsNoise / Math.Sqrt(averagingWindowForRms) * minSnrLinear;
        double windowRmsNoise = acqData.UnfilteredRawDataRmsNoise / Math.Sqrt(movingAvgWindow);
        double noiseThresholdInactivePre = noiseThresholdActive + 4 * windowRmsNoise;
        double noiseThresholdInactivePost = noiseThresholdActive - 4 * windowRmsNoise;
        // The level that marks the signal as confirmed low. It is at most 7 window RMS and at
        // least 3 RMS below the post threshold.
        double rmsMinLevelSignal = Math.Min(7 * windowRmsNoise, noiseThresholdInactivePost - 3 * windowRmsNoise);

        // All thresholds are scaled to window sums, because the running value is a sum and not a
        // mean.
        noiseThresholdInactivePre *= movingAvgWindow;
        noiseThresholdInactivePost *= movingAvgWindow;
        rmsMinLevelSignal *= movingAvgWindow;

        double minHighLowSize = Math.Max(0.07 * (acqData.RangeEnd - acqData.RangeStart), 20 * acqData.NominalPulseWidth);
        int minHighLowSizeSamples = (int)(minHighLowSize / acqData.DeltaT);
        int confirmationSamples = 4 * movingAvgWindow;

        // Enough time to stabilize at beginning of acquisition.
        double rangeStartOffset = Math.Max(1e-6, 20 * pulseBandwidth);

        // End of acquisition is a sharp edge, 2 pulse at 14, 10 at less is ok.
        double rangeEndOffset = Math.Max(5e-7, 10 * pulseBandwidth);

        // Search zones where data doesn't go higher than required level, there can be other "saturated" zone in these main zones.
        int samplesBelowTheHreshold = 0;
        int samplesAboveThreshold = 0;
        int signalStartTemptative = -1;
        int sampleIndex = 0;

        int rightEdgeOfNonAveredSampleWindow = sourceData.Length - movingAvgWindow;
        double runningAverage = 0;
        // Pre-fill the running sum with the first window. Sample-by-sample decisions start at
        // index movingAvgWindow.
        for (; sampleIndex < movingAvgWindow; sampleIndex++)
        {
          runningAverage += sourceData[sampleIndex];
        }

        double currentThreshold = noiseThresholdInactivePre;
        bool thresholdLowered = false;

        for (; sampleIndex < sourceData.Length; sampleIndex++)
        {
          runningAverage -= sourceData[sampleIndex - movingAvgWindow];
          runningAverage += sourceData[sampleIndex];

          if (signalStartTemptative > 0)
          {
            // Inside a noise zone, look for the signal rising again
            if (runningAverage > currentThreshold)
            {
              // Increment the number of consecutive sample above threshold
              samplesAboveThreshold++;

              // Reset number of consecutive sample below threshold
              samplesBelowTheHreshold = 0;

              // The zone ends after one window of consecutive samples above the current threshold.
              // The end is set back one window for the filter delay.
              if (samplesAboveThreshold >= movingAvgWindow)
              {
                // The noise zone has ended, save it if it is long enough
                int samplesEnd = sampleIndex - movingAvgWindow;
                if ((samplesEnd - signalStartTemptative) > minHighLowSizeSamples)
                {
                  StartEndTimeValues item = new StartEndTimeValues();
                  item.traceTimeStart = acqData.ConvertSampleIndexToTraceTime(signalStartTemptative) + rangeStartOffset;
                  item.traceTimeEnd = acqData.ConvertSampleIndexToTraceTime(samplesEnd) - rangeEndOffset;
                  saturatedZonesStartAndEnd.Add(item);
                }

                signalStartTemptative = -1;
              }
            }
            else if (!thresholdLowered && runningAverage < rmsMinLevelSignal)
            {
              // Increment the number of samples below threshold
              samplesBelowTheHreshold++;

              // Reset number of samples above threshold
              samplesAboveThreshold = 0;

              // And if the signal is confirmed low, lower the threshold.
              if (samplesBelowTheHreshold == confirmationSamples)
              {
                // Once the signal is confirmed deep in noise, the exit threshold drops to the post
                // level, so a weak far-end signal can end the zone.
                currentThreshold = noiseThresholdInactivePost;
                thresholdLowered = true;
              }
            }
            else
            {
              // Sample not above nor below
              samplesBelowTheHreshold++;

              // Reset number of consecutive sample above
              samplesAboveThreshold = 0;
            }
          }
          else if (runningAverage < noiseThresholdInactivePre)
          {
            // Searching the start of a noise zone
            samplesBelowTheHreshold++;
            if (samplesBelowTheHreshold == confirmationSamples)
            {
              // On entry the exit threshold is raised 3 window RMS above the entry threshold,
              // giving hysteresis against noise exits.
              signalStartTemptative = sampleIndex - samplesBelowTheHreshold;
              samplesBelowTheHreshold = 0;
              samplesAboveThreshold = 0;
              currentThreshold = noiseThresholdInactivePre + 3 * windowRmsNoise * movingAvgWindow;
              thresholdLowered = false;
            }
          }
          else
          {
            samplesBelowTheHreshold = 0;
          }
        }

        if (signalStartTemptative > 0)
        {
          // A region has still not ended...
          StartEndTimeValues item = new StartEndTimeValues();
          item.traceTimeStart = acqData.ConvertSampleIndexToTraceTime(signalStartTemptative) + rangeStartOffset;
          item.traceTimeEnd = acqData.ConvertSampleIndexToTraceTime(sourceData.Length - 1);
          saturatedZonesStartAndEnd.Add(item);
        }

        if (saturatedZonesStartAndEnd.Count == 0)
        {
          result.Add(acqData);
        }
        else
        {
          bool keepWholeAcqData = false;
          if (((acqData.PulseSamplingDelay < 0) && (saturatedZonesStartAndEnd[0].traceTimeStart < 1e-6)) || ((acqData.PulseSamplingDelay >= 0) && (saturatedZonesStartAndEnd[0].traceTimeStart <= 0)))
          {
            if (saturatedZonesStartAndEnd.Count == 1)
            {
              result.Add(acqData);
              keepWholeAcqData = true;
            }
            else
            {
              // Remove the region at start that is saturated
              saturatedZonesStartAndEnd.RemoveAt(0);
            }
          }

          if (!keepWholeAcqData)
          {
            // Compute total sample saving
            double rangeStart = acqData.ConvertSampleIndexToTraceTime(0);
            double rangeEnd = acqData.ConvertSampleIndexToTraceTime(rightEdgeOfNonAveredSampleWindow);
            double savedSamples = 0;
            foreach (StartEndTimeValues item in saturatedZonesStartAndEnd)
            {
              savedSamples += item.traceTimeEnd - item.traceTimeStart;
            }

            // Save effort if overview savings are too small
            if ((savedSamples / (rangeEnd - rangeStart)) < sampleSavingRatioThreshold)
            {
              result.Add(acqData);
            }
            else
            {
              // Loop on saturated zones
              for (int zoneIndex = 0; zoneIndex < saturatedZonesStartAndEnd.Count; zoneIndex++)
              {
                double shortTrimStart = 0;
                double shortTrimEnd = 0;

                // The 2 following conditions determine region to remove in the signal
                if ((zoneIndex == 0) && (saturatedZonesStartAndEnd[0].traceTimeStart > rangeStart))
                {
                  // Trim start
                  AcquisitionData trimmedAcqData = TrimAcqData(acqData, rangeStart, saturatedZonesStartAndEnd[zoneIndex].traceTimeStart);
                  result.Add(trimmedAcqData);
                }

                if (zoneIndex < (saturatedZonesStartAndEnd.Count - 1))
                {
                  shortTrimStart = saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd;
                  shortTrimEnd = saturatedZonesStartAndEnd[zoneIndex + 1].traceTimeStart;
                }

                if ((zoneIndex == (saturatedZonesStartAndEnd.Count - 1)) && (saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd < rangeEnd))
                {
                  // Trim End
                  shortTrimStart = saturatedZonesStartAndEnd[zoneIndex].traceTimeEnd;
                  shortTrimEnd = rangeEnd;
                }

                if (shortTrimEnd > shortTrimStart)
                {
                  AcquisitionData trimmedAcqData = TrimAcqData(acqData, shortTrimStart, shortTrimEnd);
                  result.Add(trimmedAcqData);
                }
              }
            }
          }
        }
      }

      // Must run on every path to balance the begin counter.
      OtdrPerformanceCounterCategory.Current.RemoveNoiseSectionsEnd();
      return result;
    }

    /// <summary>
    /// Removes the far end noise section.
    /// </summary>
    /// <param name="acqData">The source acquisition data to use. Will be modified by this code.</param>
    /// <param name="sampleSavingRatioThreshold">The sample saving ratio threshold.</param>
    /// <param name="totalNumberOfSamplesThreshold">The total number of samples threshold.</param>
    public static void RemoveFarEndNoiseSection(AcquisitionData acqData, double sampleSavingRatioThreshold, int totalNumberOfSamplesThreshold)
    {
      if (acqData.SummedSamples == null)
      {
        // No source data
        return;
      }

      if (acqData.SummedSamples.Length <= totalNumberOfSamplesThreshold)
      {
        // The number of sample is below threshold, do not waste time on it.
        // This only make sense in a trace long enough
        return;
      }

      // End of signal at 8 dB above the RMS noise: 10^0.8, about 6.3 times.
      double endOfSignalThreshold = acqData.UnfilteredRawDataRmsNoise * Math.Pow(10, 0.8);
      int endSignalIndex = FindEndOfSignalIndex(acqData.SummedSamples, endOfSignalThreshold);

      int minIndex = acqData.ConvertTraceTimeToSampleIndex(acqData.RangeStart + 5e-6);
      // A margin of five pulses plus five bandwidth time constants, at least 2 us, is kept past
      // the detected end.
      int addedDataMargin = (int)((Math.Max(2e-6, (5 * acqData.NominalPulseWidth) + (10 / (2 * Math.PI * acqData.Bandwidth))) / acqData.DeltaT));
      // At least 5 us after the range start is always kept.
      endSignalIndex = Math.Max(endSignalIndex + addedDataMargin, minIndex);
      endSignalIndex = Math.Min(endSignalIndex, acqData.SummedSamples.Length - 1);

      // Truncates in place only when the saving exceeds the ratio. Example: with ratio 0.3, the
      // end must be below 70% of the length.
      if ((endSignalIndex / (double)acqData.SummedSamples.Length) < (1 - sampleSavingRatioThreshold))
      {
        float[] summedSamples = new float[endSignalIndex + 1];
        Array.Copy(acqData.SummedSamples, 0, summedSamples, 0, summedSamples.Length);
        acqData.SummedSamples = summedSamples;
        acqData.RangeEnd = acqData.ConvertSampleIndexToTraceTime(endSignalIndex);
        acqData.UsedPortionEnd = acqData.RangeEnd;
      }
    }

    /// <summary>
    /// Finds the maximum value fast.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <returns>The maximum value found.</returns>
    public static double FindMaxValueFast(AcquisitionData acqData)
    {
      // we factor 3 so when there is smoothening, we use all the data.
      int jump = (int)(acqData.NominalPulseWidth / 3 / acqData.DeltaT + 0.49);
      jump = Math.Max(jump, 1);

      double maxValue = 0;
      for (int j = 0; j < acqData.SummedSamples.Length - jump; j += jump)
      {
        if (acqData.SummedSamples[j] > maxValue)
        {
          maxValue = acqData.SummedSamples[j];
        }
      }

      return maxValue;
    }

    /// <summary>
    /// Downsamples the source acq data using the proper ratio.
    /// </summary>
    /// <param name="acqData">The source acq data.</param>
    /// <returns>A new acqdata with decreased samplign rate.</returns>
    public static AcquisitionData DownSampleAcqData(AcquisitionData acqData)
    {
      double targetDeltaT = ComputeTargetDeltaT(acqData);
      return DownSampleAcqData(acqData, targetDeltaT);
    }

    /// <summary>
    /// Downsamples the source acq data using the targeted Delta T.
    /// </summary>
    /// <param name="acqData">The source acq data.</param>
    /// <param name="targetDeltaT">The target Delta T.</param>
    /// <returns>A new acqdata with decreased samplign rate.</returns>
    public static AcquisitionData DownSampleAcqData(AcquisitionData acqData, double targetDeltaT)
    {
      if (targetDeltaT <= acqData.DeltaT)
      {
        // Targets at or finer than the current period return a full copy, never a finer
        // resampling.
        return (AcquisitionData)acqData.Clone();
      }

      AcquisitionData clonedAcqData = acqData.CloneWithoutSamples();
      double count;
      if (targetDeltaT < acqData.BaseClockPeriod)
      {
        // Sub-clock targets use a power-of-two phase count. Example: target = clock/3 gives count
        // 2^-2, so 4 phases.
        count = Math.Pow(2, Math.Floor(Math.Log(targetDeltaT / acqData.BaseClockPeriod) / MathLog2));
        clonedAcqData.NumberOfAddedSamplesDecimation = 1;
        clonedAcqData.NumberOfPhases = (int)Math.Round(1 / count);
      }
      else
      {
        // Targets at or above the clock become an integer sample decimation with one phase.
        count = Math.Floor(targetDeltaT / acqData.BaseClockPeriod);
        clonedAcqData.NumberOfAddedSamplesDecimation = (int)count;
        clonedAcqData.NumberOfPhases = 1;
      }

      return DownSampleAcqData(acqData, clonedAcqData);
    }

    /// <summary>
    /// Downsamples an acquisition data so it has the same sampling rate as lowestResAcqData.
    /// </summary>
    /// <param name="acqData">The considered acquisition data, it will not be modified.</param>
    /// <param name="lowestResAcqData">An acqdata with a lower sampling rate.</param>
    /// <returns>A new acqdata with decreased samplign rate.</returns>
    public static AcquisitionData DownSampleAcqData(AcquisitionData acqData, AcquisitionData lowestResAcqData)
    {
      // Equal periods return the source object itself, not a copy.
      if (acqData.DeltaT == lowestResAcqData.DeltaT)
      {
        return acqData;
      }

      if (acqData.DeltaT > lowestResAcqData.DeltaT)
      {
        throw new ArgumentException("The deltaT of ths first acqData must be lower than the second one.", "acqData");
      }

      AcquisitionData clonedAcqData = acqData.CloneWithoutSamples();
      clonedAcqData.NumberOfPhases = lowestResAcqData.NumberOfPhases;
      clonedAcqData.NumberOfAddedSamplesDecimation = lowestResAcqData.NumberOfAddedSamplesDecimation;

      // This suppose that de sampling factor is multiple
      double decimation = lowestResAcqData.DeltaT / acqData.DeltaT;
      int decimationInt = (int)Math.Round(decimation, 0);
      // Integer division: both phase counts are ints, so a non-multiple ratio is truncated before
      // conversion to float.
      float divide = acqData.NumberOfPhases / lowestResAcqData.NumberOfPhases;
      // Compensates for a non-integer decimation, so sums of decimationInt samples keep the source
      // scale.
      divide /= (float)(decimation / decimationInt);

      if (acqData.SummedOffsetSamples != null && acqData.SummedOffsetSamples != null)
      {
        float[] offsetOneData = acqData.SummedOffsetSamples;
        int sourceDataLength = offsetOneData.Length;
        // Truncated, so trailing samples that do not fill a full group are dropped.
        int reducedDataLength = (int)(sourceDataLength / decimation);
        float[] reducedData = new float[reducedDataLength];
        double varOffsetOneRms = 0;

        int iReduced = 0;
        for (int i = 0; i < reducedDataLength; i++)
        {
          int acc = (int)(iReduced * decimation);
          int accStop = acc + decimationInt;
          float acc2 = 0;
          while (acc < accStop)
          {
            acc2 += offsetOneData[acc];
            acc++;
          }

          acc2 /= divide;
          reducedData[i] = acc2;
          varOffsetOneRms += acc2 * acc2;
          iReduced++;
        }

        // The RMS of the decimated offsets replaces all three noise figures. It is an RMS about
        // zero, not a standard deviation.
        clonedAcqData.UnfilteredRawDataRmsNoise = Math.Sqrt(varOffsetOneRms / reducedData.Length);
        clonedAcqData.HighBandwidthFilteredRawDataRmsNoise = clonedAcqData.UnfilteredRawDataRmsNoise;
        clonedAcqData.LowBandwidthFilteredRawDataRmsNoise = clonedAcqData.UnfilteredRawDataRmsNoise;
        clonedAcqData.SummedOffsetSamples = reducedData;
      }

      if (acqData.SummedSamples != null)
      {
        float[] sourceData = acqData.SummedSamples;

        int SourceDataLength = sourceData.Length;
        int ReducedDataLength = (int)(SourceDataLength / decimation);
        float[] reducedData = new float[ReducedDataLength];
        int iReduced = 0;
        for (int i = 0; i < ReducedDataLength; i++)
        {
          int acc = (int)(iReduced * decimation);
          int accStop = acc + decimationInt;
          float acc2 = 0;
          while (acc < accStop)
          {
            acc2 += sourceData[acc];
            acc++;
          }

          reducedData[i] = acc2 / divide;
          iReduced++;
        }

        clonedAcqData.SummedSamples = reducedData;

        // Moves the connector time back by the growth in sampling period. The index is then
        // rounded to the nearest new sample.
        clonedAcqData.TimeToOutputConnector = clonedAcqData.TimeToOutputConnector - (clonedAcqData.DeltaT - acqData.DeltaT);

        int connectorIndexMod = (int)(clonedAcqData.TimeToOutputConnector / clonedAcqData.DeltaT);
        if ((clonedAcqData.TimeToOutputConnector - (clonedAcqData.DeltaT * connectorIndexMod)) > (clonedAcqData.DeltaT / 2))
        {
          connectorIndexMod++;
        }

        if (clonedAcqData.PulseSamplingDelay >= 0)
        {
          clonedAcqData.RangeStart = (connectorIndexMod * clonedAcqData.DeltaT) - clonedAcqData.TimeToOutputConnector + clonedAcqData.PulseSamplingDelay;
          clonedAcqData.RangeEnd = clonedAcqData.RangeStart + ((clonedAcqData.SummedSamples.Length - 1 - connectorIndexMod) * clonedAcqData.DeltaT);
        }
        else
        {
          // A negative delay is truncated toward zero to a whole number of new samples and added
          // to the start after the range is set.
          int PSDMod = (int)(clonedAcqData.PulseSamplingDelay / clonedAcqData.DeltaT);
          clonedAcqData.PulseSamplingDelay = PSDMod * clonedAcqData.DeltaT;
          clonedAcqData.RangeStart = (connectorIndexMod * clonedAcqData.DeltaT) - clonedAcqData.TimeToOutputConnector;
          clonedAcqData.RangeEnd = clonedAcqData.RangeStart + ((clonedAcqData.SummedSamples.Length - 1 - connectorIndexMod) * clonedAcqData.DeltaT);
          clonedAcqData.RangeStart += clonedAcqData.PulseSamplingDelay;
        }

        clonedAcqData.UsedPortionStart = clonedAcqData.RangeStart;
        clonedAcqData.UsedPortionEnd = clonedAcqData.RangeEnd;
      }

      return clonedAcqData;
    }

    private static double ComputeTargetDeltaT(AcquisitionData acqData)
    {
      // Requested to produce accurate fresnel correction.
      double numberOfPointsBeforeFlat = 6;
      double numberOfSampling = 10;

      // A 50 m overlap in flight time, rounded up to a whole number of clocks.
      double flatOverlap = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(50); // 50m overlap seem a resonalble value

      double baseClock = acqData.BaseClockPeriod;
      flatOverlap = baseClock * Math.Ceiling(flatOverlap / baseClock);

      // Aim for ten samples per pulse, but no coarser than the overlap.
      double samplingTarget = acqData.NominalPulseWidth / numberOfSampling;
      samplingTarget = Math.Min(samplingTarget, flatOverlap);

      double otdrSamplingPeriod = GetOtdrSamplingPeriod(baseClock, samplingTarget, true);

      // The finest period allowed is one sixty-fourth of the clock.
      if (otdrSamplingPeriod < baseClock / 64)
      {
        otdrSamplingPeriod = baseClock / 64;
      }
      else if ((acqData.NominalPulseWidth / otdrSamplingPeriod) < numberOfPointsBeforeFlat)
      {
        otdrSamplingPeriod = GetOtdrSamplingPeriod(baseClock, samplingTarget, false);
      }

      return otdrSamplingPeriod;
    }

    /// <summary>
    /// selectLower picks the finer supported period, a power-of-two division below the clock or a
    /// ceiling multiple above it. Otherwise the coarser one is picked. Example: clock 10 ns, target
    /// 3 ns gives 2.5 ns (lower) or 5 ns (upper).
    /// </summary>
    private static double GetOtdrSamplingPeriod(double baseClock, double samplingTarget, bool selectLower)
    {
      double ratio = 0;

      if (selectLower)
      {
        if (samplingTarget < baseClock)
        {
          ratio = Math.Pow(2, Math.Floor(Math.Log(baseClock / samplingTarget) / MathLog2));
        }
        else
        {
          ratio = 1 / Math.Ceiling(samplingTarget / baseClock);
        }
      }
      else
      {
        if (samplingTarget < baseClock)
        {
          ratio = Math.Pow(2, Math.Ceiling(Math.Log(baseClock / samplingTarget) / MathLog2));
        }
        else
        {
          ratio = 1 / Math.Floor(samplingTarget / baseClock);
        }
      }

      double otdrSamplingPeriod = baseClock / ratio;

      return otdrSamplingPeriod;
    }

    /// <summary>
    /// Measures the required time from trace end, to detect the specified signal level. If level is not found, attempts are made to extrapolate from
    /// neighbour traces based on dependancy to DR. This does look at snr = 8 to compute end of signal. This does not consider physical fiber attenuation.
    /// </summary>
    /// <param name="attenuationTarget">The att target.</param>
    /// <param name="acqDatasToInspect">The acq datas to inspect.</param>
    /// <returns>The time position of the point on the trace.</returns>
    public static double MeasureAndExtrapolateSignalAttTofFromEnd(double attenuationTarget, AcquisitionDataCollection acqDatasToInspect)
    {
      return MeasureAndExtrapolateSignalAttTofFromEnd(attenuationTarget, acqDatasToInspect, null);
    }

    /// <summary>
    /// Measures the required time from trace end, to detect the specified signal level. If level is not found, attempts are made to extrapolate from
    /// neighbour traces based on dependancy to DR. This does look at snr = 8 to compute end of signal.
    /// </summary>
    /// <param name="attenuationTarget">The att target.</param>
    /// <param name="acqDatasToInspect">The acq datas to inspect.</param>
    /// <param name="fiberInfo">The fiber info to use.</param>
    /// <returns>The time position of the point on the trace.</returns>
    public static double MeasureAndExtrapolateSignalAttTofFromEnd(double attenuationTarget, AcquisitionDataCollection acqDatasToInspect, PhysicalFiberCharacteristics fiberInfo)
    {
      double result = double.PositiveInfinity;
      // Read before the empty check, so an empty collection reaches this property before the
      // exception.
      double acqDataDrTarget = acqDatasToInspect.HighestDrAvailable;

      if (acqDatasToInspect.Count < 1)
      {
        throw new InvalidOperationException("The reference acqData collection used to find required signal attenuation is empty.");
      }

      // Measure on the desired trace.
      // The required att is within a good acqdata.
      // ! Hypothesis : this acq data has a DR greater or equal to the att target.
      double attenuation = Math.Min(attenuationTarget, acqDataDrTarget - 4);
      AcquisitionData mainAcqData = acqDatasToInspect.FindAcquisitionDataByDr(attenuation + 3.9);
      int attIndex = FindAttenuationOfSignalIndex(mainAcqData, attenuation);
      result = mainAcqData.ConvertSampleIndexToTraceTime(attIndex);

      // Apply physical corrections for the last chunk of traces.
      if ((fiberInfo != null) && ((attenuationTarget - attenuation) > 0))
      {
        // The unreached part of the target is extrapolated with the typical fiber attenuation and
        // added as flight time.
        result += fiberInfo.ConvertDistanceToTimeOfFlight((attenuationTarget - attenuation) / fiberInfo.TypicalFiberAttenuation);
      }

      return result;
    }

    /// <summary>
    /// Measures the safe rep period for a given acquisition data series for a given DR.
    /// </summary>
    /// <param name="drTarget">The DR target.</param>
    /// <param name="acquisitionDatas">The acq datas.</param>
    /// <returns>The end of RBS (safe rep period) to crop data.</returns>
    public static double MeasureSafeRepPeriod(double drTarget, AcquisitionDataCollection acquisitionDatas)
    {
      if (acquisitionDatas.Count < 1)
      {
        throw new InvalidOperationException("The reference acqData collection used to find required power threshold is empty.");
      }

      AcquisitionData highestDrAcq = null;

      foreach (AcquisitionData acq in acquisitionDatas)
      {
        // If no item matches the highest DR within 0.1, highestDrAcq stays null and the next line
        // throws.
        if (Math.Abs(acq.RmsNoiseLinkLoss - acquisitionDatas.HighestDrAvailable) < 0.1)
        {
          highestDrAcq = acq;
          break;
        }
      }

      double result = FindEndOfSignalIndex(highestDrAcq) * highestDrAcq.DeltaT;

      // Find closest DR at the begin.
      AcquisitionData closestAcq = null;
      double closestDr = double.PositiveInfinity;
      foreach (AcquisitionData loopAcqData in acquisitionDatas)
      {
        // Picks the lowest DR still above the target, among acquisitions ranging past the current
        // end estimate.
        if (highestDrAcq != loopAcqData && loopAcqData.RangeEnd > result && loopAcqData.RmsNoiseLinkLoss > drTarget && loopAcqData.RmsNoiseLinkLoss < closestDr)
        {
          closestDr = loopAcqData.RmsNoiseLinkLoss;
          closestAcq = loopAcqData;
        }
      }

      if (closestAcq != null)
      {
        result = FindEndOfSignalIndex(closestAcq) * closestAcq.DeltaT;
      }

      return result;
    }

    /// <summary>
    /// Measures the required time from trace end, to detect the specified signal level.
    /// </summary>
    /// <param name="attenuationTarget">The att target.</param>
    /// <param name="acqDataToUse">The acq data to inspect.</param>
    /// <returns>The time position of the point on the trace.</returns>
    public static double MeasureSignalAttenuationTofFromEnd(double attenuationTarget, AcquisitionData acqDataToUse)
    {
      double result = double.PositiveInfinity;

      if (acqDataToUse != null)
      {
        int attIndex = FindAttenuationOfSignalIndex(acqDataToUse, attenuationTarget);
        result = acqDataToUse.ConvertSampleIndexToTraceTime(attIndex);
      }

      return result;
    }

    private static int FindEndOfSignalPower(AcquisitionData acqData, double maxPower)
    {
      double power = maxPower / acqData.WattPerLsb * acqData.TotalAveraging;
      // Power threshold kept between 10 RMS noise and Fresnel saturation.
      power = Math.Max(power, 10 * acqData.UnfilteredRawDataRmsNoise);
      power = Math.Min(power, acqData.FresnelSaturationLevelLinear * acqData.TotalAveraging);
      int sampleIndex = FindEndOfSignalIndex(acqData.SummedSamples, power);
      return sampleIndex;
    }

    private static int ReverseCompareRmsNoiseLinkLoss(AcquisitionData obj1, AcquisitionData obj2)
    {
      // Negated so the sort runs by descending DR.
      return -obj1.RmsNoiseLinkLoss.CompareTo(obj2.RmsNoiseLinkLoss);
    }

    /// <summary>
    /// Sorts the acq data by dr.
    /// </summary>
    /// <param name="acquisitionDatas">The acq datas to sort.</param>
    /// <returns>The sorted acqdatas.</returns>
    public static AcquisitionDataCollection SortAcqDataByDr(AcquisitionDataCollection acquisitionDatas)
    {
      List<AcquisitionData> sortedList = new List<AcquisitionData>(acquisitionDatas);
      sortedList.Sort(ReverseCompareRmsNoiseLinkLoss);

      AcquisitionDataCollection result = new AcquisitionDataCollection();
      foreach (AcquisitionData acqData in sortedList)
      {
        result.Add(acqData);
      }

      return result;
    }

    /// <summary>
    /// Builds a trace from gain modes.
    /// </summary>
    /// <param name="trace">The trace.</param>
    public static void BuildTraceFromGainModes(SinglePulseTrace trace)
    {
      BuildTraceFromGainModes(trace, double.NegativeInfinity, null);
    }

    /// <summary>
    /// Builds a trace from gain modes.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="minimumRangeEnd">The result trace will end no sooner than this value.</param>
    public static void BuildTraceFromGainModes(SinglePulseTrace trace, double minimumRangeEnd)
    {
      BuildTraceFromGainModes(trace, minimumRangeEnd, null);
    }

    /// <summary>
    /// Builds a trace from gain modes.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="minimumRangeEnd">The result trace will end no sooner than this value.</param>
    /// <param name="referenceTrace">If set a matching normalization exponent will be set in the result trace.</param>
    public static void BuildTraceFromGainModes(SinglePulseTrace trace, double minimumRangeEnd, SinglePulseTrace referenceTrace)
    {
      BuildTraceFromGainModes(trace, minimumRangeEnd, referenceTrace, double.NaN);
    }

    /// <summary>
    /// Builds a trace from gain modes.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="minimumRangeEnd">The result trace will end no sooner than this value.</param>
    /// <param name="referenceTrace">If set a matching normalization exponent will be set in the result trace.</param>
    /// <param name="normalisationLevel">The Fresnel normalisation level (dB).</param>
    public static void BuildTraceFromGainModes(SinglePulseTrace trace, double minimumRangeEnd, SinglePulseTrace referenceTrace, double normalisationLevel)
    {
      // Fixed raw sample factor for traces built from gain modes.
      trace.RawSamplesFactor = 1024;

      AcquisitionData normalGainAcqData = null;
      AcquisitionData highGainAcqData = null;
      AcquisitionData acqDataDiffNormal = null, acqDataDiffHigh = null;

      for (int index = 0; index < trace.AcquisitionDatas.Count; index++)
      {
        AcquisitionData acqData = trace.AcquisitionDatas[index];
        if ((acqData.SummedSamples == null) || (acqData.SummedOffsetSamples == null))
        {
          throw new ArgumentException("This function requires AcquisitionDatas to have all raw samples.");
        }

        // If trace needs to be converted to more internal samples
        if (acqData.SummedInternalSamples != null)
        {
          // Internal samples are prepended by building a zero-padded internal acquisition and
          // copying the normal samples at its end.
          AcquisitionData internalAcqData = acqData.CreateAcquisitionDataForInternalSamples();
          PadAcqDataWithZeros(internalAcqData, acqData.RangeEnd);
          acqData.SummedSamples.CopyTo(internalAcqData.SummedSamples, internalAcqData.SummedSamples.Length - acqData.SummedSamples.Length);
          trace.AcquisitionDatas.RemoveAt(index);
          trace.AcquisitionDatas.Insert(index, internalAcqData);
          acqData.PulseSamplingDelay = 0;
          trace.AcquisitionOffset = 0;
        }

        // Padding uses acqData as read before the swap above. The replaced list entry does not get
        // this padding.
        PadAcqDataWithZeros(acqData, minimumRangeEnd);

        switch ((GainMode)acqData.GainMode)
        {
          case GainMode.Normal:
            normalGainAcqData = acqData;
            break;

          case GainMode.High:
            highGainAcqData = acqData;
            break;

          case GainMode.DiffNormal:
            acqDataDiffNormal = acqData;
            // NormalDiff serves as both diff references. The high-gain acquisition is used when
            // none is present.
            acqDataDiffHigh = acqDataDiffNormal;
            break;

          default:
            break;
        }
      }

      if (acqDataDiffHigh == null)
      {
        acqDataDiffHigh = highGainAcqData;
      }

      // Normalize relative gains between all AcqDatas
      const double nonMeasuredGain = 1;
      // High gain is the stitch reference. The trace must contain one, otherwise this throws.
      highGainAcqData.NormalizationGainAppliedForStitch = nonMeasuredGain;
      if (normalGainAcqData != null)
      {
        // Normal gain is scaled up by the gain difference at 5 dB per decade. Example: a 10 dB
        // difference gives x100.
        normalGainAcqData.NormalizationGainAppliedForStitch = Math.Pow(10, ((highGainAcqData.TypicalAnalogGain + highGainAcqData.TypicalApdGain) - (normalGainAcqData.TypicalAnalogGain + normalGainAcqData.TypicalApdGain)) / 5);
      }

      if (acqDataDiffNormal != null)
      {
        acqDataDiffNormal.NormalizationGainAppliedForStitch = 1 / Math.Pow(10, (acqDataDiffNormal.TypicalAnalogGain + acqDataDiffNormal.TypicalApdGain - (highGainAcqData.TypicalAnalogGain + highGainAcqData.TypicalApdGain)) / 5);
      }

      // Normalise NormalizationOfOtdrNoSlopeToTotalAverage
      int samplesToSkip = 2;
      double hpFilterAffectOfStitchPostOtdrNofilter_NewParameterToMakeCodeSame = 4;

      double normalizationOfOtdrNoSlopeToTotalAverage = 0;
      double linearFilter = acqDataDiffHigh.HighBandwidthFilter;
      // Measurement time with 5% added. It also sets trace.Duration below.
      double measurementTimeSec = acqDataDiffHigh.RepetitionPeriod * acqDataDiffHigh.NumberOfAverages * acqDataDiffHigh.NumberOfPhases * 1.05; // add 5%;
      double normalizationExponentLocked;

      // An explicit level within plus or minus 60 dB fixes the exponent so the injection maps to
      // that level. Otherwise the exponent is derived from offset noise or taken from a reference
      // trace.
      if (!double.IsNaN(normalisationLevel) && (normalisationLevel <= 60) && (normalisationLevel >= -60))
      {
        // If the normalisation level is given explicitly, normalise to an injection level of one point.
        double normInj = Math.Pow(10, normalisationLevel / 5) / highGainAcqData.ExpectedInjectionLinear;
        normalizationExponentLocked = Math.Log(normInj) / Math.Log(2) + highGainAcqData.BaseSumBits;
      }
      else
      {
        // If no normalisation level is given explicitly
        if (acqDataDiffHigh.HighBandwidthFilter > 1000)
        {
          // Above 1 kHz, the noise smoothing window grows to about half a filter period in
          // samples, with at least 2.
          samplesToSkip = (int)Math.Round(Math.Max((double)samplesToSkip, (1 / acqDataDiffHigh.DeltaT) / (2 * acqDataDiffHigh.HighBandwidthFilter) - 1));
        }

        float[] NoSlopeOtdrNoFilter = new float[acqDataDiffHigh.SummedOffsetSamples.Length];
        DspTools.MeanSliding(acqDataDiffHigh.SummedOffsetSamples, 0, acqDataDiffHigh.SummedOffsetSamples.Length, samplesToSkip, NoSlopeOtdrNoFilter);

        double standardDeviationNoSlopeOtdrNoFilter = DspTools.StandardDeviation(NoSlopeOtdrNoFilter);

        // Noise target at 30 s. Example: 30 s of measurement gives 0 dB, and 3 s gives 2.5 dB.
        double normalizationOfOtdrNoSlopeToTotalAverageTarget = 5 * Math.Log10(Math.Sqrt(30 / measurementTimeSec));

        // "StandardDeviationNoSlopedOtdrDbOtdr"      -> "StandardDeviationNoSlopeOtdrNoFilter"          * NormalizationFactor * 10^(dB / 10);
        double standardDeviationNoSlopedOtdrDbOtdr = Math.Max(1.0, standardDeviationNoSlopeOtdrNoFilter * acqDataDiffHigh.NormalizationFactor * Math.Pow(10, normalizationOfOtdrNoSlopeToTotalAverageTarget / 5));

        // Force to 0 dB @ times smaller than 30m
        double standardDeviationNoSlopedOtdrTotalAveragingDb = standardDeviationNoSlopedOtdrDbOtdr > 1.0 ? 5 * Math.Log10(standardDeviationNoSlopedOtdrDbOtdr) : 0;
        normalizationOfOtdrNoSlopeToTotalAverage = standardDeviationNoSlopedOtdrTotalAveragingDb - hpFilterAffectOfStitchPostOtdrNofilter_NewParameterToMakeCodeSame;

        if (referenceTrace == null)
        {
          // "NormalizationExponent"                   -> Log(2, 1024 * NormalizationFactor * 10^(dB/10));
          double normalisationExponent = Math.Log(Math.Pow(10, normalizationOfOtdrNoSlopeToTotalAverage / 5)) / MathLog2;

          normalizationExponentLocked = acqDataDiffHigh.NormalizationExponent - normalisationExponent;
          // The exponent is rounded and held at 19 or more.
          normalizationExponentLocked = Math.Max(19, Math.Round(normalizationExponentLocked));
        }
        else
        {
          normalizationExponentLocked = referenceTrace.AcquisitionDataAtInjection.NormalizationExponent;
          linearFilter = referenceTrace.AcquisitionDataAtInjection.HighBandwidthFilter;
        }
      }

      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        // One exponent and one filter for every acquisition, so the stitched pieces share a scale.
        acqData.NormalizationExponent = normalizationExponentLocked;
        acqData.HighBandwidthFilter = linearFilter;
        acqData.LowBandwidthFilter = linearFilter;
      }

      // A delay more than one sample negative is trimmed to whole samples. Events keep their
      // positions by shifting their indices by the same count.
      if (highGainAcqData.PulseSamplingDelay < -highGainAcqData.DeltaT)
      {
        double pointsToTrim = Math.Floor(Math.Abs(highGainAcqData.PulseSamplingDelay / highGainAcqData.DeltaT));
        highGainAcqData.PulseSamplingDelay += highGainAcqData.DeltaT * pointsToTrim;
        highGainAcqData.RangeStart += highGainAcqData.DeltaT * pointsToTrim;

        // Move trace-wide events
        int pointsToTrimInt = (int)pointsToTrim;
        EventCollection shiftedEvents = new EventCollection();
        foreach (Event evt in trace.EventTable)
        {
          PhysicalEvent physEvt = evt as PhysicalEvent;
          if (physEvt != null)
          {
            physEvt.CursorAIndex -= pointsToTrimInt;
            // An event that shifts before index 0 is dropped. Only its A cursor is moved before
            // the test.
            if (physEvt.CursorAIndex >= 0)
            {
              physEvt.CursorBIndex -= pointsToTrimInt;
              physEvt.SubCursorAIndex -= pointsToTrimInt;
              physEvt.SubCursorBIndex -= pointsToTrimInt;
              shiftedEvents.Add(evt);
            }

            continue;
          }

          FiberSection fiberSection = evt as FiberSection;
          if (fiberSection != null)
          {
            fiberSection.CursorAIndex -= pointsToTrimInt;
            if (fiberSection.CursorAIndex >= 0)
            {
              fiberSection.CursorBIndex -= pointsToTrimInt;
              shiftedEvents.Add(evt);
            }

            continue;
          }

          // Keep generic events in the same place.
          shiftedEvents.Add(evt);
        }

        trace.EventTable.Clear();
        foreach (Event evt in shiftedEvents)
        {
          trace.EventTable.Add(evt);
        }
      }

      trace.RawSamples = null;
      // Raw samples are cleared before regeneration so the trace is rebuilt from the acquisitions.
      GenerateOtdrTrace(trace);

      // At least 5 s, rounded up.
      trace.Duration = TimeSpan.FromSeconds(Math.Max(5.0, Math.Ceiling(measurementTimeSec)));
      trace.TemplateComment = string.Empty;
      trace.TraceLocalErrors.Clear();
      trace.InjectionLevel = trace.AcquisitionDataAtInjection.ExpectedInjection;
      trace.ExpectedInjection = trace.InjectionLevel;

      if (trace.PhysicalFiberCharacteristics.Count == 0)
      {
        trace.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(highGainAcqData.NominalWavelength, FiberCode.G652D));
      }

      if (highGainAcqData.PulseSamplingDelay > highGainAcqData.DeltaT)
      {
        trace.AcquisitionOffset = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(highGainAcqData.PulseSamplingDelay);
      }

      trace.Pulse = highGainAcqData.NominalPulseWidth;
      trace.Range = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(highGainAcqData.RangeEnd - highGainAcqData.RangeStart);
      trace.SamplingPeriod = highGainAcqData.DeltaT;
      trace.Wavelength = highGainAcqData.NominalWavelength;
      trace.DateTime = DateTime.UtcNow;
      trace.RbsInternalModuleFiber = trace.FirstPhysicalFiberCharacteristics.Rbs;
      trace.RmsNoise = double.PositiveInfinity;

      foreach (AcquisitionData AcqDataInTrace in trace.AcquisitionDatas)
      {
        if (AcqDataInTrace.GainMode == (ushort)GainMode.Normal)
        {
          trace.SaturationLevel = AcqDataInTrace.FresnelSaturationLevel;
          double displayRange = Math.Ceiling((trace.SaturationLevel + 10) / 5.0);
          // Display range rounded up in 5 dB steps from saturation plus 10, at least 40.
          trace.DisplayRange = Math.Max(displayRange, 8) * 5;
        }

        trace.RmsNoise = Math.Min(trace.RmsNoise, AcqDataInTrace.HighBandwidthFilteredRmsNoise);
      }
    }

    /// <summary>
    /// Pads the acq data with noise.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <param name="rangeEnd">The value to reach.</param>
    private static void PadAcqDataWithNoise(AcquisitionData acqData, double rangeEnd)
    {
      if (acqData.RangeEnd >= rangeEnd)
      {
        return;
      }

      int paddingNeeded = (int)Math.Ceiling((rangeEnd - acqData.RangeEnd) / acqData.DeltaT);
      float[] summedSamples = new float[acqData.SummedSamples.Length + paddingNeeded];
      acqData.RangeEnd += paddingNeeded * acqData.DeltaT;
      acqData.SummedSamples.CopyTo(summedSamples, 0);
      int startOfPadding = summedSamples.Length - paddingNeeded;

      // Fill the rest with noise.
      Random rng = new Random();
      for (; startOfPadding < summedSamples.Length; startOfPadding++)
      {
        int randomIndex = rng.Next(acqData.SummedOffsetSamples.Length - 1);
        summedSamples[startOfPadding] = acqData.SummedOffsetSamples[randomIndex];
      }

      acqData.SummedSamples = summedSamples;
    }

    /// <summary>
    /// Pads the acq data with zeros.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <param name="rangeEnd">The range end.</param>
    private static void PadAcqDataWithZeros(AcquisitionData acqData, double rangeEnd)
    {
      if (acqData.RangeEnd >= rangeEnd)
      {
        return;
      }

      int paddingNeeded = (int)Math.Ceiling((rangeEnd - acqData.RangeEnd) / acqData.DeltaT);
      float[] summedSamples = new float[acqData.SummedSamples.Length + paddingNeeded];
      acqData.RangeEnd += paddingNeeded * acqData.DeltaT;
      acqData.SummedSamples.CopyTo(summedSamples, 0);

      acqData.SummedSamples = summedSamples;
    }

    /// <summary>
    /// Generates the otdr trace.
    /// </summary>
    /// <param name="trace">The trace.</param>
    public static void GenerateOtdrTrace(Trace trace)
    {
      GenerateOtdrTrace((SinglePulseTrace)trace, false);
    }

    /// <summary>
    /// Generates the otdr trace.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="skipFilter">When true, filters are not applied. This generate slower traces.</param>
    public static void GenerateOtdrTrace(SinglePulseTrace trace, bool skipFilter)
    {
      GenerateOtdrTrace(trace, skipFilter, true, false);
    }

    /// <summary>
    /// Generates the otdr trace.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="skipFilter">When true, filters are not applied. This <remarks>This flag should not be used for release code paths! Only tests or trace retrieval.</remarks>generate slower traces.</param>
    /// <param name="enableDiffGainAnalysis">Whether Differential Gain Analysis should be performed or not.</param>
    /// <param name="keepDiffGainCompensatedData">Whether the compensated diff gain data should be stored in the trace or not.</param>
    public static void GenerateOtdrTrace(SinglePulseTrace trace, bool skipFilter, bool enableDiffGainAnalysis, bool keepDiffGainCompensatedData)
    {
      AcquisitionDataTools acqDataTools = new AcquisitionDataTools();
      acqDataTools.GenerateOtdrTraceDev(trace, skipFilter, enableDiffGainAnalysis, keepDiffGainCompensatedData);
    }

    /// <summary>
    /// Generate OTDR trace method providing the possibility of using a direct RBS 
    /// normalization instead of the SNR360-based average SNR try-out algorythm.
    /// </summary>
    /// <param name="trace">The Trace to use to create the OTDR trace.</param>
    /// <param name="skipFilter">When true, filters are not applied. This <remarks>This flag should not be used for release code paths! Only tests or trace retrieval.</remarks>generate slower traces.</param>
    /// <param name="enableDiffGainAnalysis">Whether Differential Gain Analysis should be performed or not.</param>
    /// <param name="keepDiffGainCompensatedData">Whether the compensated diff gain data should be stored in the trace or not.</param>
    public void GenerateOtdrTraceDev(SinglePulseTrace trace, bool skipFilter, bool enableDiffGainAnalysis, bool keepDiffGainCompensatedData)
    {
      if (trace == null)
      {
        throw new ArgumentNullException("trace");
      }

      // Diff-gain analysis runs only when requested and when some acquisition is marked Diffgain.
      this.acqSignalProcessing.EnableDiffGainAnalysis = enableDiffGainAnalysis && AcquisitionDataTools.IsDiffGainAppliedOnTrace(trace);

      // Reset used portion and stitch portions,  compute and set normalization gain applied for stitch.
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        acqData.UsedPortionStart = acqData.RangeStart;
        acqData.UsedPortionEnd = acqData.RangeEnd;
        acqData.StitchComputationStart = 0;
        acqData.StitchComputationEnd = 0;

        // Get the starting point of the Trace and fix OriginSec (needed by the stitching process)
        // Note that there are 2 options for the stitching process:
        // Low-Noise mode and no-low-noise mode
        if (acqData.PulseSamplingDelay < acqData.TimeToOutputConnector)
        {
          this.acqSignalProcessing.OriginSec = 0;
        }
        else
        {
          this.acqSignalProcessing.OriginSec = acqData.PulseSamplingDelay;
        }

        // Compute normalization gain applied for stitch
        AcquisitionData normAcqData = trace.AcquisitionDatas.FindAcquisitionDataByGainMode((int)GainMode.High);
        if (normAcqData != null)
        {
          // Gain ratio to high gain at 5 dB per decade. The high-gain acquisition itself gets 1.
          double normalizationGainAppliedForStitch = (Math.Pow(10, (normAcqData.TypicalAnalogGain + normAcqData.TypicalApdGain) / 5) / Math.Pow(10, (acqData.TypicalAnalogGain + acqData.TypicalApdGain) / 5));
          acqData.NormalizationGainAppliedForStitch = normalizationGainAppliedForStitch;
        }
      }

      // Set Fiber characteristics
      if (trace.PhysicalFiberCharacteristics.Count > 0)
      {
        PhysicalFiberCharacteristics fiberCharacteristics = trace.PhysicalFiberCharacteristics[0];
        // Attenuation per meter becomes per second of flight, as the processor expects.
        double otdrTimeToTriplet = fiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
        this.acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = fiberCharacteristics.TypicalFiberAttenuation / otdrTimeToTriplet;
        this.acqSignalProcessing.MaxAttenuationDbOtdrPerSec = fiberCharacteristics.MaximumFiberAttenuation / otdrTimeToTriplet;
        this.acqSignalProcessing.MinAttenuationDbOtdrPerSec = fiberCharacteristics.MinimumFiberAttenuation / otdrTimeToTriplet;
        this.acqSignalProcessing.LowNoiseOnOriginalStitch = true;
      }

      // Normalize, filter, stitch or save  each acq data
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        this.acqSignalProcessing.NormalizeAndFilter(acqData, trace, skipFilter);
        this.acqSignalProcessing.ValidateOffsets(trace);

        // Diff-gain acquisitions are normalized but not stitched in this pass.
        if (!GainModeExtensions.IsDiffGainMode(acqData.GainMode))
        {
          this.acqSignalProcessing.ComputeStitch(acqData, trace);
        }

        if (acqData.TailingCorrection != null)
        {
          this.acqSignalProcessing.ApplyLinearityCorrection(trace);
        }
      }

      // If Differential Gain Analysis is active (should be disabled for 360-HR)
      // then process the high gain data again and generate trace.
      if(this.acqSignalProcessing.EnableDiffGainAnalysis)
      {
        AcquisitionData highGainAcqData = trace.AcquisitionDatas.FindAcquisitionDataByGainMode((int)GainMode.High);
        // High gain is processed again after diff gain, unless it is already compensated.
        if (highGainAcqData != null && !this.acqSignalProcessing.IsCompensated(highGainAcqData))
        {
          this.acqSignalProcessing.NormalizeAndFilter(highGainAcqData, trace, skipFilter);
          this.acqSignalProcessing.ValidateOffsets(trace);
          this.acqSignalProcessing.ComputeStitch(highGainAcqData, trace);

          if (highGainAcqData.TailingCorrection != null)
          {
            this.acqSignalProcessing.ApplyLinearityCorrection(trace);
          }
        }
      }

      // Set the Acquisition Data diff gain as compensated if requested
      if (keepDiffGainCompensatedData)
      {
        this.acqSignalProcessing.StoreCompensatedData(trace);
      }

      // Process last stitch, and fresnel ratio to compute OTDR trace.
      this.acqSignalProcessing.ComputeOtdrTrace(trace);
    }

    /// <summary>
    /// Generates the otdr trace and normalizes it for the reference trace requested normalizaion values.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="gainMode">The gain mode to used in generated trace.</param>
    /// <param name="skipFilter">When true, filters are not applied. This <remarks>This flag should not be used for release code paths! Only tests or trace retrieval.</remarks>generate slower traces.</param>
    public static void GenerateOtdrTraceInForcedGainMode(SinglePulseTrace trace, GainMode gainMode, bool skipFilter)
    {
      if (trace == null)
      {
        throw new ArgumentNullException("trace");
      }

      AcqSignalProcessing acqSignalProcessing = new AcqSignalProcessing();

      // Reset used portion and stitch portions,  compute and set normalization gain applied for stitch.
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        acqData.UsedPortionStart = acqData.RangeStart;
        acqData.UsedPortionEnd = acqData.RangeEnd;
        acqData.StitchComputationStart = 0;
        acqData.StitchComputationEnd = 0;

        // Get the starting point of the Trace and fix OriginSec (needed by the stitching process)
        // Note that there are 2 options for the stitching process:
        // Low-Noise mode and no-low-noise mode
        if (acqData.PulseSamplingDelay < acqData.TimeToOutputConnector)
        {
          acqSignalProcessing.OriginSec = 0;
        }
        else
        {
          acqSignalProcessing.OriginSec = acqData.PulseSamplingDelay;
        }
      }

      // Set Fiber characteristics
      PhysicalFiberCharacteristics firstFiberCharacteristics = trace.FirstPhysicalFiberCharacteristics;
      if (firstFiberCharacteristics != null)
      {
        double otdrTimeToTriplet = firstFiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
        acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = firstFiberCharacteristics.TypicalFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MaxAttenuationDbOtdrPerSec = firstFiberCharacteristics.MaximumFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MinAttenuationDbOtdrPerSec = firstFiberCharacteristics.MinimumFiberAttenuation / otdrTimeToTriplet;
      }

      // Normalize, filter, stitch or save  each acq data
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        acqSignalProcessing.NormalizeAndFilter(acqData, trace, skipFilter);
        acqSignalProcessing.ValidateOffsets(trace);
        acqSignalProcessing.ComputeStitch(acqData, trace);
        if (acqData.TailingCorrection != null)
        {
          acqSignalProcessing.ApplyLinearityCorrection(trace);
        }
      }

      // Process last stitch, and fresnel ratio to compute OTDR trace with the given gain.
      acqSignalProcessing.ComputeOtdrTraceInForcedGainMode(gainMode, trace);
    }

    /// <summary>
    /// Generates the otdr trace and normalizes it for the reference trace requested normalizaion values.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="skipFilter">When true, filters are not applied. This <remarks>This flag should not be used for release code paths! Only tests or trace retrieval.</remarks>generate slower traces.</param>
    public static void GenerateOtdrTraceForceHighStitch(SinglePulseTrace trace, bool skipFilter)
    {
      if (trace == null)
      {
        throw new ArgumentNullException("trace");
      }

      AcqSignalProcessing acqSignalProcessing = new AcqSignalProcessing();

      // Reset used portion and stitch portions,  compute and set normalization gain applied for stitch.
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        acqData.UsedPortionStart = acqData.RangeStart;
        acqData.UsedPortionEnd = acqData.RangeEnd;
        acqData.StitchComputationStart = 0;
        acqData.StitchComputationEnd = 0;

        // Get the starting point of the Trace and fix OriginSec (needed by the stitching process)
        // Note that there are 2 options for the stitching process:
        // Low-Noise mode and no-low-noise mode
        if (acqData.PulseSamplingDelay < acqData.TimeToOutputConnector)
        {
          acqSignalProcessing.OriginSec = 0;
        }
        else
        {
          acqSignalProcessing.OriginSec = acqData.PulseSamplingDelay;
        }
      }

      // Set Fiber characteristics
      PhysicalFiberCharacteristics firstFiberCharacteristics = trace.FirstPhysicalFiberCharacteristics;
      if (firstFiberCharacteristics != null)
      {
        double otdrTimeToTriplet = firstFiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
        acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = firstFiberCharacteristics.TypicalFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MaxAttenuationDbOtdrPerSec = firstFiberCharacteristics.MaximumFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MinAttenuationDbOtdrPerSec = firstFiberCharacteristics.MinimumFiberAttenuation / otdrTimeToTriplet;
      }

      // Normalize, filter, stitch or save  each acq data
      foreach (AcquisitionData acqData in trace.AcquisitionDatas)
      {
        acqSignalProcessing.NormalizeAndFilter(acqData, trace, skipFilter);
        acqSignalProcessing.ValidateOffsets(trace);
        acqSignalProcessing.ComputeStitch(acqData, trace);
        if (acqData.TailingCorrection != null)
        {
          acqSignalProcessing.ApplyLinearityCorrection(trace);
        }
      }

      // Process last stitch, and fresnel ratio to compute OTDR trace.
      acqSignalProcessing.ComputeOtdrTraceForceHighStitch(trace);
    }

    /// <summary>
    /// Generates the otdr trace with clone references.
    /// </summary>
    /// <param name="referenceTrace">The reference trace.</param>
    /// <param name="resultingTrace">The resulting trace.</param>
    public static void GenerateOtdrTrace(SinglePulseTrace referenceTrace, SinglePulseTrace resultingTrace)
    {
      if (referenceTrace == null)
      {
        throw new ArgumentNullException("referenceTrace");
      }

      if (resultingTrace == null)
      {
        throw new ArgumentNullException("resultingTrace");
      }

      AcqSignalProcessing acqSignalProcessing = new AcqSignalProcessing();

      // Reset used portion and stitch portions,  compute and set normalization gain applied for stitch.
      foreach (AcquisitionData acqData in resultingTrace.AcquisitionDatas)
      {
        acqData.UsedPortionStart = acqData.RangeStart;
        acqData.UsedPortionEnd = acqData.RangeEnd;
        acqData.StitchComputationStart = 0;
        acqData.StitchComputationEnd = 0;

        // Get the starting point of the Trace and fix OriginSec (needed by the stitching process)
        // Note that there are 2 options for the stitching process:
        // Low-Noise mode and no-low-noise mode
        if (acqData.PulseSamplingDelay < acqData.TimeToOutputConnector)
        {
          acqSignalProcessing.OriginSec = 0;
        }
        else
        {
          acqSignalProcessing.OriginSec = acqData.PulseSamplingDelay;
        }
      }

      // Set Fiber characteristics
      PhysicalFiberCharacteristics firstFiberCharacteristics = resultingTrace.FirstPhysicalFiberCharacteristics;
      if (firstFiberCharacteristics != null)
      {
        double otdrTimeToTriplet = firstFiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
        acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = firstFiberCharacteristics.TypicalFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MaxAttenuationDbOtdrPerSec = firstFiberCharacteristics.MaximumFiberAttenuation / otdrTimeToTriplet;
        acqSignalProcessing.MinAttenuationDbOtdrPerSec = firstFiberCharacteristics.MinimumFiberAttenuation / otdrTimeToTriplet;
      }

      // Normalize, filter, stitch or save  each acq data
      foreach (AcquisitionData acqData in resultingTrace.AcquisitionDatas)
      {
        acqSignalProcessing.NormalizeAndFilter(acqData, resultingTrace, false);
        acqSignalProcessing.ValidateOffsets(resultingTrace);
        acqSignalProcessing.ComputeStitch(acqData, resultingTrace);
        if (acqData.TailingCorrection != null)
        {
          acqSignalProcessing.ApplyLinearityCorrection(resultingTrace);
        }
      }

      // Process last stitch, and fresnel ratio to compute OTDR trace.
      acqSignalProcessing.ComputeOtdrTrace(resultingTrace);

      // Apply event offsets.
      acqSignalProcessing.ComputeCloneOtdrTrace(referenceTrace, resultingTrace);
    }

    /// <summary>
    /// Determines whether the specified acq datas are the same.
    /// </summary>
    /// <param name="acqData1">An acq data.</param>
    /// <param name="acqData2">The acq data to compare with.</param>
    /// <param name="testRange">if set to <c>true</c> also test the acqdata ranges.</param>
    /// <returns>True if ranges are mathcins, false if not.</returns>
    public static bool IsSameOtdrParameters(AcquisitionData acqData1, AcquisitionData acqData2, bool testRange)
    {
      return IsSameOtdrParameters(acqData1, acqData2, testRange, 0);
    }

    /// <summary>
    /// Determines whether the specified acq datas are the same.
    /// </summary>
    /// <param name="acqData1">An acq data.</param>
    /// <param name="acqData2">The acq data to compare with.</param>
    /// <param name="testRange">if set to <c>true</c> also test the acqdata ranges.</param>
    /// <param name="averagingTolerance">The averaging count tolerance.</param>
    /// <returns>True if ranges are mathcins, false if not.</returns>
    public static bool IsSameOtdrParameters(AcquisitionData acqData1, AcquisitionData acqData2, bool testRange, int averagingTolerance)
    {
      bool result = (acqData1.NominalWavelength == acqData2.NominalWavelength)
        && (acqData1.NominalPulseWidth == acqData2.NominalPulseWidth)
        && (acqData1.DeltaT == acqData2.DeltaT)
        && (acqData1.TypicalAnalogGain == acqData2.TypicalAnalogGain)
        && (acqData1.TypicalApdGain == acqData2.TypicalApdGain)
        && (acqData1.RepetitionPeriod == acqData2.RepetitionPeriod)
        && (!(Math.Abs(acqData1.NumberOfAverages - acqData2.NumberOfAverages) > averagingTolerance)); // if set, the averaging count must be same within abs value set in parameter.

      if (testRange)
      {
        result &= (acqData1.RangeStart == acqData2.RangeStart) && (acqData1.RangeEnd == acqData2.RangeEnd);
      }

      return result;
    }

    /// <summary>
    /// Compares two acq datas samples and return false if difference between the two is more than indicated.
    /// </summary>
    /// <param name="acqData1">The first acqdata (summed samples are used).</param>
    /// <param name="acqData2">The second acqdata (summed samples are used).</param>
    /// <param name="maxDeviation">The maximum deviation wanted in db (positive value).</param>
    /// <returns>True if comparison is ok, false if maxdeviation exceeded.</returns>
    public static bool CompareSamples(AcquisitionData acqData1, AcquisitionData acqData2, double maxDeviation)
    {
      // !!!!! DO NOT USE THIS FOR ANYTING ELSE THAN STITCH VISUAL PASS-FAIL TEST
      bool result = true;

      if (acqData1.SummedSamples.Length != acqData2.SummedSamples.Length
        || acqData1.TotalAveraging != acqData2.TotalAveraging
        || acqData1.NumberOfPhases != acqData2.NumberOfPhases
        || acqData1.NominalPulseWidth != acqData2.NominalPulseWidth
        || acqData1.Bandwidth != acqData2.Bandwidth
        || acqData1.NominalWavelength != acqData2.NominalWavelength
        || acqData1.TypicalApdGain != acqData2.TypicalApdGain)
      {
        return false;
      }

      maxDeviation = Math.Abs(maxDeviation);
      // Noise floor factor in dB. A sample's noise must be small enough against the tolerance for
      // the comparison to mean anything; the floor is at least 5 dB.
      double noiseFactor = Math.Max(5, (5 * Math.Log10((1 / (Math.Pow(10, maxDeviation / 5) - 1)))) + 3);
      double noiseThreshold = acqData1.UnfilteredRawDataRmsNoise * Math.Pow(10, noiseFactor / 5);
      double saturationThreshold = (Math.Max(acqData1.SaturationLevelLinear, acqData1.FresnelSaturationLevelLinear) * acqData1.TotalAveraging);
      float multiplyRatio = (float)Math.Pow(10, -maxDeviation / 5);
      float divideRatio = (float)Math.Pow(10, maxDeviation / 5);
      float[] samples1 = acqData1.SummedSamples;
      float[] samples2 = acqData2.SummedSamples;

      for (int i = 0; i < samples1.Length; i++)
      {
        // Only samples above noise and below saturation in both acquisitions are compared.
        if (samples1[i] > noiseThreshold && samples2[i] > noiseThreshold && samples1[i] < saturationThreshold && samples2[i] < saturationThreshold)
        {
          float ratio = samples1[i] / samples2[i];
          if (ratio > divideRatio || ratio < multiplyRatio)
          {
            result = false;
            break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Sums the acq datas (this function do not validate both datas and is fast).
    /// </summary>
    /// <param name="acqData">The main acq data.</param>
    /// <param name="acqDataToAdd">The acq data to add.</param>
    public static void SumAcqDatas(AcquisitionData acqData, AcquisitionData acqDataToAdd)
    {
      // Returns silently without summing when the setups differ.
      if (acqData.NominalWavelength != acqDataToAdd.NominalWavelength
        || acqData.NominalPulseWidth != acqDataToAdd.NominalPulseWidth
        || acqData.NumberOfPhases != acqDataToAdd.NumberOfPhases
        || acqData.NumberOfAddedSamplesDecimation != acqDataToAdd.NumberOfAddedSamplesDecimation
        || acqData.TypicalApdGain != acqDataToAdd.TypicalApdGain
        || acqData.TypicalAnalogGain != acqDataToAdd.TypicalAnalogGain
        || acqData.RangeStart != acqDataToAdd.RangeStart
        || acqData.RangeEnd != acqDataToAdd.RangeEnd)
      {
        return;
      }

      double acqOffRms = 0;

      float[] dest = acqData.SummedSamples;
      float[] src = acqDataToAdd.SummedSamples;
      for (int i = 0; i < src.Length; i++)
      {
        dest[i] += src[i];
      }

      dest = acqData.SummedOffsetSamples;
      src = acqDataToAdd.SummedOffsetSamples;
      for (int i = 0; i < src.Length; i++)
      {
        float sum = dest[i] + src[i];
        // The noise figures are replaced with the RMS of the summed offsets.
        acqOffRms += sum * sum;
        dest[i] = sum;
      }

      acqOffRms /= src.Length;
      acqOffRms = Math.Max(0, Math.Sqrt(acqOffRms));
      acqData.NumberOfAverages += acqDataToAdd.NumberOfAverages;
      acqData.UnfilteredRawDataRmsNoise = acqOffRms;
      acqData.HighBandwidthFilteredRawDataRmsNoise = acqOffRms;
      acqData.LowBandwidthFilteredRawDataRmsNoise = acqOffRms;
      acqData.RepetitionPeriod = acqDataToAdd.RepetitionPeriod;
    }

    /// <summary>
    /// Estimates the required time to perform in addition to current averaging to reach requested DR.
    /// (Assuming the signal is gaussian noise)
    /// </summary>
    /// <param name="acqData">The current acquisition data.</param>
    /// <param name="drTarget">The target DR.</param>
    /// <returns>the estimated time.</returns>
    public static TimeSpan EstimateAdditionnalAveragingToCoverDr(AcquisitionData acqData, double drTarget)
    {
      if (acqData.RmsNoiseLinkLoss > drTarget)
      {
        return TimeSpan.FromSeconds(0);
      }

      double snrFactorDb = drTarget - acqData.RmsNoiseLinkLoss;
      // The noise DR gap is squared in linear terms. Example: 1.5 dB missing gives (10^0.3)^2,
      // about 4, so three more runs of the current time.
      double snrFactorLinear = Math.Pow(Math.Pow(10, snrFactorDb / 5), 2);

      // Time for x2 averaging = t * 2 ^ 2
      double timeFor2xHigherAveraging = acqData.NumberOfAverages * acqData.NumberOfPhases * acqData.RepetitionPeriod;
      double estimatedAdditionalTime = ((snrFactorLinear - 1) * timeFor2xHigherAveraging);

      // Capped at 10000 s.
      estimatedAdditionalTime = Math.Min(estimatedAdditionalTime, 10000); // if it is more than this value, something is *wrong*
      return TimeSpan.FromSeconds(estimatedAdditionalTime);
    }

    /// <summary>
    /// Combines the acquisition data with internal samples, return source acquisition data if none are found.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <returns>The acquisition data combined.</returns>
    public static AcquisitionData CombineAcqDataAndInternalSamples(AcquisitionData acqData)
    {
      AcquisitionData combinedAcqData = acqData;

      if (acqData.SummedInternalSamples != null)
      {
        combinedAcqData = acqData.CloneWithoutSamples();

        combinedAcqData.SummedOffsetSamples = acqData.SummedOffsetSamples;

        // The connector time is rounded to samples; its leftover fraction becomes the start of the
        // combined range.
        int samplesWitdhOffsets = (int)Math.Floor((acqData.TimeToOutputConnectorInternalSamples / acqData.DeltaT) + 0.49);
        double pseudoPsd = (samplesWitdhOffsets * acqData.DeltaT) - acqData.TimeToOutputConnectorInternalSamples;
        int additionalSamples = (int)((acqData.TimeToOutputConnectorInternalSamples + acqData.RangeEnd) / acqData.DeltaT) + 1;
        combinedAcqData.RangeEnd = acqData.RangeEnd;
        combinedAcqData.RangeStart = pseudoPsd;
        combinedAcqData.TimeToOutputConnector = acqData.TimeToOutputConnectorInternalSamples;
        combinedAcqData.PulseSamplingDelay = acqData.PulseSamplingDelayInternalSamples;
        combinedAcqData.SummedSamples = new float[additionalSamples];
        acqData.SummedInternalSamples.CopyTo(combinedAcqData.SummedSamples, 0);
        // The normal samples are copied to the end and overwrite any overlap with the internal
        // samples.
        acqData.SummedSamples.CopyTo(combinedAcqData.SummedSamples, combinedAcqData.SummedSamples.Length - acqData.SummedSamples.Length);
      }

      return combinedAcqData;
    }

    /// <summary>
    /// Computes the normalized peak level, based on peak level on trace, RBS curve level in same area, RBS curve coefficient on same area and the acqdata used for the peak level measure.
    /// </summary>
    /// <param name="peakLevelOnTrace">The peak level on the otdr generated trace.</param>
    /// <param name="rbsCurveLevelOnTrace">The rbs curve level on the same trace (above peak level).</param>
    /// <param name="rbsCoefficient">The rbs coefficient on the same area (real rbs curve).</param>
    /// <param name="acqDataPeak">The acqdata used to measure the peak level <paramref name="peakLevelOnTrace"/>.</param>
    /// <returns>The peak level normalized, low power is protected</returns>
    public static double ComputeNormalizedPeakLevel(double peakLevelOnTrace, double rbsCurveLevelOnTrace, double rbsCoefficient, AcquisitionData acqDataPeak)
    {
      if (double.IsNaN(peakLevelOnTrace))
      {
        return 0;
      }

      double rbsCurveOnTrace = 0;
      if (!double.IsNaN(rbsCurveLevelOnTrace))
      {
        rbsCurveOnTrace = Math.Pow(10, rbsCurveLevelOnTrace / 5) / (acqDataPeak.NormalizationFactor * acqDataPeak.TotalAveraging);
      }

      double linearPeakLevel = Math.Pow(10, peakLevelOnTrace / 5) / (acqDataPeak.NormalizationFactor * acqDataPeak.TotalAveraging);
      // The underlying RBS is removed from the peak. The result is held at one fifth of the RBS
      // per averaging at least, so short fibers do not go to zero or negative.
      linearPeakLevel = Math.Max((rbsCurveOnTrace / 5) / acqDataPeak.TotalAveraging, linearPeakLevel - rbsCurveOnTrace); // (value for safety on small fiber length)
      double localCoefficient = rbsCoefficient + (10 * Math.Log10(acqDataPeak.NominalPulseWidth / 1e-9));
      double incidentInjection = Math.Pow(10, (60 + (localCoefficient / 2)) / 5) / (acqDataPeak.ExpectedInjectionLinear * acqDataPeak.NormalizationGainAppliedForStitch);
      double normalizedPeakLevel = (5 * Math.Log10(linearPeakLevel * incidentInjection)) - (acqDataPeak.FresnelCorrection / 2);
      return normalizedPeakLevel;
    }

    /// <summary>
    /// Processes the ADC patch error.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="patchRawSamples">If set to <c>true</c> sample are patched.</param>
    public static void ProcessAdcPatchError(SinglePulseTrace trace, bool patchRawSamples)
    {
      AcquisitionData acqData = trace.AcquisitionDatas[0];

      // Runs only for bandwidths of 25 MHz or more, and only when the sampling is fine enough for
      // the patch duration.
      if (acqData.AdcPatch == null || acqData.Bandwidth < 25e6)
      {
        return;
      }

      if (acqData.DeltaT > acqData.AdcPatch.AdcPipelinePatchDurationToApply / 2)
      {
        return;
      }

      double scaling = acqData.AdcPatch.RelativeGlitchAmplitude * 16e-9;

      // Use a small slope checker
      double derivativeSamplingTime = 3e-9;
      int derivativeSize = (int)Math.Max(2, (derivativeSamplingTime / acqData.DeltaT) + 0.49);

      // triangle are used to digitaly raise pulse amplitude near ref reflection
      derivativeSamplingTime = derivativeSize * acqData.DeltaT;
      int triangularPatchSize = (int)(acqData.AdcPatch.AdcPipelinePatchDurationToApply / acqData.DeltaT + 0.49);
      int safeMargin = (int)(acqData.NominalPulseWidth / acqData.DeltaT + 0.49) + triangularPatchSize;

      // Search in all the place the derivative goes negative => Sharp reduction
      int sourceLength = acqData.SummedSamples.Length - derivativeSize;

      // Remove old patches
      for (int i = 0; i < trace.TraceLocalErrors.Count; i++)
      {
        // Any earlier ADC glitch errors are removed first, so repeated calls do not stack patches.
        AcquisitionData temp = trace.TraceLocalErrors[i];
        if (temp.LocalErrorType == AcquisitionDataLocalErrorType.AdcPipelineGlitch)
        {
          trace.TraceLocalErrors.RemoveAt(i);
          i--;
        }
      }

      float[] sourceData = acqData.SummedSamples;

      // Compute offset adjusted sbt to allow some dB of distortion...
      double linearMaxDistortion = Math.Pow(10, (acqData.AdcPatch.HighSnrMaximumTraceDistortion / 5)) - 1;
      double maxSupportedSbt = acqData.HighBandwidthFilteredRawDataRmsNoise / 2;

      for (int i = triangularPatchSize; i < sourceLength; i++)
      {
        // Need dB improvement of sbt to reach targeted SNR
        double sbtAccepted = (sourceData[i - triangularPatchSize] * linearMaxDistortion);

        // Negative samples still give a positive tolerance.
        if (sbtAccepted < 0)
        {
          sbtAccepted *= -1;
        }

        // Enable to find big events, using half the RMS noise computed on the moving average filter...
        double levelTest = sbtAccepted + maxSupportedSbt;

        // Compute the slope
        double derivative = ((sourceData[i + derivativeSize] - sourceData[i]) / derivativeSamplingTime) * scaling;

        if (derivative > levelTest)
        {
          // Compute new distortion level to add
          double distortionAdded = 0;

          for (int j = i; j < i + triangularPatchSize; j++)
          {
            if (j + derivativeSize < sourceData.Length)
            {
              double newDerivative = ((sourceData[j + derivativeSize] - sourceData[j]) / derivativeSamplingTime) * scaling;
              distortionAdded = Math.Max(newDerivative, distortionAdded);
            }
          }

          // Find real position of local maxima
          int temporaryPeakMaxima = i; // (only if jump by slope only)

          for (int j = i + derivativeSize; j > i; j--)
          {
            if (sourceData[j - 1] > sourceData[j])
            {
              // Takes the earliest drop in the slope window; the +1 puts it one past the drop.
              temporaryPeakMaxima = j + 1; // (only if jump by slope only)
            }
          }

          float[] localAcqData = new float[triangularPatchSize];

          // Add to left
          for (int j = 0; j < triangularPatchSize; j++)
          {
            localAcqData[j] = (int)distortionAdded;
          }

          AcquisitionData patchLocalAcqData = acqData.CloneWithoutSamples();
          patchLocalAcqData.SummedSamples = localAcqData;
          patchLocalAcqData.RangeStart = acqData.ConvertSampleIndexToTraceTime(temporaryPeakMaxima - triangularPatchSize);
          patchLocalAcqData.RangeEnd = acqData.ConvertSampleIndexToTraceTime(temporaryPeakMaxima);
          patchLocalAcqData.PulseSamplingDelay = (temporaryPeakMaxima - triangularPatchSize) * acqData.DeltaT;
          patchLocalAcqData.LocalErrorType = AcquisitionDataLocalErrorType.AdcPipelineGlitch;
          trace.TraceLocalErrors.Add(patchLocalAcqData);
          // Skips a pulse plus a patch, so one glitch yields one patch.
          i += safeMargin;
        }
      }
    }

    /// <summary>
    /// Trims the tailling old. (Tailing is first replaced by a patch for the full sbt range, we now limit this)
    /// </summary>
    /// <param name="trace">The trace.</param>
    public static void TrimTailingOld(SinglePulseTrace trace)
    {
      OtdrPerformanceCounterCategory.Current.TrimTailingBegin();

      AcquisitionData sig = trace.AcquisitionDatas[0];
      AcquisitionData tailAcq = null;
      foreach (AcquisitionData temp in trace.TraceLocalErrors)
      {
        if (temp.LocalErrorType == AcquisitionDataLocalErrorType.Tailing)
        {
          tailAcq = temp;
          break;
        }
      }

      // Works only when the tailing covers the full signal length.
      if (tailAcq != null && tailAcq.SummedSamples.Length == sig.SummedSamples.Length)
      {
        // Minimum duration is 5 samples or the filter time constant
        double minimumDurationOnPipeline = 1 / Math.Min(sig.HighBandwidthFilter, sig.Bandwidth);

        int minDurationSamples = (int)Math.Max(5, (minimumDurationOnPipeline / sig.DeltaT) + 0.5);

        int sigAboveAddedTolerance = 0;
        int tailingAboveAddedTolerance = 0;
        int tailingLowBelowAddedTolerance = 0;

        int minDistBetweenTailingSpikes = minDurationSamples * 5;

        // Optimise loop just rename for short
        float[] sigA = sig.SummedSamples;
        float[] tailA = tailAcq.SummedSamples;

        // Filter the signal to find
        int windowHalfSize = (int)Math.Floor((double)minDurationSamples / 2) + 1;
        double fullU = windowHalfSize * 2 + 1;
        int recomputeSum = windowHalfSize + 1;

        double runningAverageSig = DspTools.Mean(sigA, 0, windowHalfSize * 2 + 1);
        int trimX = 0;
        int trimY = 0;
        int j2 = sig.SummedSamples.Length - windowHalfSize - 1;

        // A noise level to find when the signal rise again
        double sigNoiseDbToFind = 4 * sig.UnfilteredRawDataRmsNoise / Math.Sqrt(minDurationSamples);

        // Threshold above which the tailing correction is considered significant.
        double maxThresholdTailing = Math.Max(0.15 * sig.HighBandwidthFilteredRawDataRmsNoise, 4 * tailAcq.UnfilteredRawDataRmsNoise);

        bool inTailingRegion = false;

        for (int i = windowHalfSize; i < j2; i++)
        {
          double snrEvalTail = Math.Abs(Math.Max(runningAverageSig, sig.HighBandwidthFilteredRawDataRmsNoise) / tailA[i]);

          // signal above noise, increment it
          if (runningAverageSig > sigNoiseDbToFind)
          {
            sigAboveAddedTolerance++;
          }
          else
          {
            sigAboveAddedTolerance = 0;
          }

          // high tailing occured, increment it
          if (tailA[i] > maxThresholdTailing)
          {
            tailingAboveAddedTolerance++;
          }
          else
          {
            tailingAboveAddedTolerance = 0;
          }

          // low SNR occured, increment it
          if (snrEvalTail < 500)
          {
            tailingLowBelowAddedTolerance++;
          }
          else if (tailingLowBelowAddedTolerance > 0)
          {
            tailingLowBelowAddedTolerance = 0;
          }

          // A tailing region opens after half a window with both high tailing and low
          // signal-to-tailing, while the signal itself is clearly above noise.
          if (((tailingLowBelowAddedTolerance == recomputeSum && tailingAboveAddedTolerance >= recomputeSum) || (tailingLowBelowAddedTolerance >= recomputeSum && tailingAboveAddedTolerance == recomputeSum)) && !inTailingRegion && sigAboveAddedTolerance >= recomputeSum)
          {
            // The filter delay is removed from the start. Clamping to the previous end keeps
            // regions apart.
            trimX = Math.Max(i - recomputeSum, trimY); // add the delay of filter, max to avoid merging seperate detections
            inTailingRegion = true;
          }
          else if (inTailingRegion)
          {
            if (tailA[i] < maxThresholdTailing || i == j2 - 1)
            {
              trimY = i + recomputeSum;

              if (trimY - trimX > minDistBetweenTailingSpikes)
              {
                double tailingAreaStart = sig.ConvertSampleIndexToTraceTime(trimX);
                double tailingAreaEnd = sig.ConvertSampleIndexToTraceTime(trimY);

                trace.TraceLocalErrors.Add(TrimAcqData(tailAcq, tailingAreaStart, tailingAreaEnd));
              }

              inTailingRegion = false;
            }
          }

          // Filter signals
          runningAverageSig -= sigA[i - windowHalfSize] / fullU;
          runningAverageSig += sigA[i + windowHalfSize + 1] / fullU;
        }

        // Remove the full tailing patch at end...
        for (int i = 0; i < trace.TraceLocalErrors.Count; i++)
        {
          if (trace.TraceLocalErrors[i] == tailAcq)
          {
            trace.TraceLocalErrors.RemoveAt(i);
            break;
          }
        }
      }

      OtdrPerformanceCounterCategory.Current.TrimTailingEnd();
    }

    /// <summary>
    /// Trims the tailing regions.
    /// </summary>
    /// <param name="trace">The trace.</param>
    public static void TrimTailing(SinglePulseTrace trace)
    {
      OtdrPerformanceCounterCategory.Current.TrimTailingBegin();

      AcquisitionDataCollection newTailing = new AcquisitionDataCollection();
      for (int i = 0; i < trace.TraceLocalErrors.Count; i++)
      {
        AcquisitionData error = trace.TraceLocalErrors[i];
        if (error.LocalErrorType == AcquisitionDataLocalErrorType.Tailing)
        {
          // Compute a new tailing acqdata
          TrimTailing(trace.AcquisitionDatas[0], error, ref newTailing);

          // Remove the old at the end
          trace.TraceLocalErrors.Remove(error);
          // Step back after removal so the next error is not skipped. New tailing is added after
          // the loop so it is not re-processed.
          i--;
        }
      }

      foreach (AcquisitionData tailing in newTailing)
      {
        trace.TraceLocalErrors.Add(tailing);
      }

      OtdrPerformanceCounterCategory.Current.TrimTailingEnd();
    }

    /// <summary>
    /// Trims the tailing.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <param name="tailingAcqData">The tailing acq data.</param>
    /// <param name="newTailingAcqDatas">The new tailing acq data collection to be created.</param>
    private static void TrimTailing(AcquisitionData acqData, AcquisitionData tailingAcqData, ref AcquisitionDataCollection newTailingAcqDatas)
    {
      // This is a precision improvement to avoid big tailings on noise zone => SNR goes down globaly
      // Instead of taking the full area of tailing correction, we estimate some area where the tailing is efficient...
      List<StartEndTimeValues> newTailingAreas = new List<StartEndTimeValues>();

      double commonStartTime = Math.Max(acqData.RangeStart, tailingAcqData.RangeStart);
      double commonEndTime = Math.Min(acqData.RangeEnd, tailingAcqData.RangeEnd);
      int index = acqData.ConvertTraceTimeToSampleIndex(commonStartTime);
      int indexEnd = Math.Min(acqData.ConvertTraceTimeToSampleIndex(commonEndTime), acqData.SummedSamples.Length - 1);
      int tailingIndex = tailingAcqData.ConvertTraceTimeToSampleIndex(commonStartTime);

      int tailingStartIndex = -1;
      double tailingTime = 3 / (2 * Math.PI * acqData.Bandwidth);
      int recomputeSummedValuesCounter = 0;
      int consecutivePointsCount = (int)Math.Round(tailingTime / acqData.DeltaT);
      consecutivePointsCount = Math.Max(consecutivePointsCount, 10);
      int safeDelay = 3 * consecutivePointsCount;
      int standByCounter = 0;
      double maximumSignalNoiseIncrease = 0;

      foreach (PonTailingCorrection correction in acqData.PonTailingCorrectionList)
      {
        if (correction.RxStage == RxStage.Iq || correction.RxStage == RxStage.Eq || correction.Pole > (acqData.Bandwidth * 0.9))
        {
          continue;
        }

        maximumSignalNoiseIncrease += correction.Gain;
      }

      // The summed pole gains set a noise increase capped at 0.2. This caps the SNR test at
      // 1/increase, and at 10^2.6 (about 398) at most.
      maximumSignalNoiseIncrease *= 3.125;
      maximumSignalNoiseIncrease = Math.Min(0.2, maximumSignalNoiseIncrease);
      double linearNoise = Math.Pow(10, 2.6);
      linearNoise = Math.Min(linearNoise, 1 / maximumSignalNoiseIncrease);
      double signalAddedNoise = acqData.UnfilteredRawDataRmsNoise * 6;
      double tailingDetectionThreshold = acqData.UnfilteredRawDataRmsNoise * 1.5;
      double saturationThreshold = acqData.SaturationLevelLinear * acqData.TotalAveraging;
      double averageWindow = 0;

      while (index <= indexEnd)
      {
        double tailingLevel = Math.Max(0, tailingAcqData.SummedSamples[tailingIndex]);
        double signalLevel = Math.Max(acqData.SummedSamples[index], acqData.UnfilteredRawDataRmsNoise);

        double tmpSnr2 = signalLevel / tailingLevel;

        // Saturated samples are never considered as tailing
        if (signalLevel > saturationThreshold)
        {
          // Saturated samples are forced above the SNR limit so they never count as tailing.
          tmpSnr2 = linearNoise * 2;
        }

        // find start of tailing
        if (tailingStartIndex < 0)
        {
          // Sample is within acqData and tailingAcqData, check if sample is below SNR threshold
          if ((tmpSnr2 < linearNoise) && (acqData.SummedSamples[index - recomputeSummedValuesCounter] > tailingDetectionThreshold))
          {
            recomputeSummedValuesCounter++;

            // Wait a certain duration under the SNR
            if (recomputeSummedValuesCounter == consecutivePointsCount)
            {
              tailingStartIndex = tailingIndex - consecutivePointsCount;
              recomputeSummedValuesCounter = 0;
            }
          }
          else
          {
            recomputeSummedValuesCounter = 0;
          }
        }
        else
        {
          // Add current point to sum
          if (acqData.SummedSamples[index] < signalAddedNoise)
          {
            averageWindow += acqData.SummedSamples[index];

            // remove last point to add
            if (standByCounter >= safeDelay)
            {
              averageWindow -= acqData.SummedSamples[index - safeDelay];
            }

            standByCounter++;
          }
          else
          {
            averageWindow = 0;
            standByCounter = 0;
          }

          // find end of tailing
          if (tmpSnr2 < linearNoise)
          {
            recomputeSummedValuesCounter = 0;
          }
          else
          {
            recomputeSummedValuesCounter++;
          }

          // A region ends after enough good-SNR points, or when the low-signal average stays under
          // 1.5 RMS for three windows.
          if (recomputeSummedValuesCounter == consecutivePointsCount || (standByCounter >= safeDelay && averageWindow / safeDelay < tailingDetectionThreshold))
          {
            StartEndTimeValues item = new StartEndTimeValues();
            item.traceTimeStart = tailingAcqData.ConvertSampleIndexToTraceTime(tailingStartIndex);
            item.traceTimeEnd = tailingAcqData.ConvertSampleIndexToTraceTime(tailingIndex - consecutivePointsCount);
            newTailingAreas.Add(item);

            // restart
            tailingStartIndex = -1;
            recomputeSummedValuesCounter = 0;
          }
        }

        index++;
        tailingIndex++;
      }

      if (tailingStartIndex > 0)
      {
        StartEndTimeValues item = new StartEndTimeValues();
        item.traceTimeStart = tailingAcqData.ConvertSampleIndexToTraceTime(tailingStartIndex);
        item.traceTimeEnd = tailingAcqData.ConvertSampleIndexToTraceTime(tailingIndex - 1);
        newTailingAreas.Add(item);
      }

      if (newTailingAreas.Count > 0)
      {
        double minimumHoleAccepted = Math.Max(5 * acqData.NominalPulseWidth, PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(200));

        double tailingAreaStart = double.NaN;

        // Merge close areas
        for (int i = 0; i < newTailingAreas.Count; i++)
        {
          if (double.IsNaN(tailingAreaStart))
          {
            tailingAreaStart = newTailingAreas[i].traceTimeStart;
          }

          double tailingAreaEnd;
          double minimumDistanceToEndAtSet = double.PositiveInfinity;

          if (i < (newTailingAreas.Count - 1))
          {
            minimumDistanceToEndAtSet = newTailingAreas[i + 1].traceTimeStart - newTailingAreas[i].traceTimeEnd;
          }

          // Create the area only if the next one is far enough
          if (minimumDistanceToEndAtSet > minimumHoleAccepted)
          {
            tailingAreaEnd = newTailingAreas[i].traceTimeEnd;

            newTailingAcqDatas.Add(TrimAcqData(tailingAcqData, tailingAreaStart, tailingAreaEnd));
            tailingAreaStart = double.NaN;
          }
        }
      }
    }

    /// <summary>
    /// Trims the measured tailing, based on SNR min range on destination acqdata, and will trim tailing range without pulse.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="minSNR">The minimum SNR to find tailing.</param>
    public static void TrimMeasuredTailing(SinglePulseTrace trace, double minSNR)
    {
      OtdrPerformanceCounterCategory.Current.TrimTailingBegin();

      AcquisitionDataCollection newTailing = new AcquisitionDataCollection();
      for (int i = 0; i < trace.TraceLocalErrors.Count; i++)
      {
        AcquisitionData error = trace.TraceLocalErrors[i];
        if (error.LocalErrorType == AcquisitionDataLocalErrorType.Tailing)
        {
          // Compute a new tailing acqdata
          TrimMeasuredTailing(trace.AcquisitionDatas[0], error, minSNR, ref newTailing);

          // Remove the old at the end
          trace.TraceLocalErrors.Remove(error);
          i--;
        }
      }

      foreach (AcquisitionData tailing in newTailing)
      {
        trace.TraceLocalErrors.Add(tailing);
      }

      OtdrPerformanceCounterCategory.Current.TrimTailingEnd();
    }

    /// <summary>
    /// Trims the tailing.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <param name="tailingAcqData">The tailing acq data.</param>
    /// <param name="minSNR">The minimum SNR for signal detection.</param>
    /// <param name="newTailingAcqDatas">The new tailing acq data collection to be created.</param>
    private static void TrimMeasuredTailing(AcquisitionData acqData, AcquisitionData tailingAcqData, double minSNR, ref AcquisitionDataCollection newTailingAcqDatas)
    {
      // This is a precision improvement to avoid big tailings on noise zone => SNR goes down globaly
      // Instead of taking the full area of tailing correction, we estimate some area where the tailing is efficient...
      List<StartEndTimeValues> newTailingAreas = new List<StartEndTimeValues>();

      double commonStartTime = Math.Max(acqData.RangeStart, tailingAcqData.RangeStart);
      double commonEndTime = Math.Min(acqData.RangeEnd, tailingAcqData.RangeEnd);
      int index = acqData.ConvertTraceTimeToSampleIndex(commonStartTime);
      int tailingIndex = tailingAcqData.ConvertTraceTimeToSampleIndex(commonStartTime);
      int tailingIndexEnd = tailingAcqData.ConvertTraceTimeToSampleIndex(commonEndTime);

      int tailingStartIndex = -1;
      double tailingTime = 2 / (2 * Math.PI * acqData.Bandwidth);
      int recomputeSummedValuesCounter = 0;
      int consecutivePointsCount = (int)Math.Round(tailingTime / acqData.DeltaT);
      consecutivePointsCount = Math.Max(consecutivePointsCount, 10);
      int averagingWindowExpectedTailing = 0;
      double linearMinSNR = Math.Pow(10, (minSNR / 5));
      double linearNoise = acqData.UnfilteredRawDataRmsNoise;

      double saturationThreshold = acqData.SaturationLevelLinear * acqData.TotalAveraging;

      // A moving average of 5 pulse widths is used to smooth the tailing
      int shortAvgWindow = (int)Math.Max(5, 5 * Math.Round(tailingAcqData.NominalPulseWidth / tailingAcqData.DeltaT));
      int length = tailingAcqData.SummedSamples.Length;
      float[] rmsLifterTailingTrimmer = new float[length];
      DspTools.MeanSliding(tailingAcqData.SummedSamples, 0, length, shortAvgWindow, rmsLifterTailingTrimmer);
      float[] prstVar = rmsLifterTailingTrimmer;

      while (tailingIndex <= tailingIndexEnd)
      {
        // The smoothed tailing is held at half the noise or more, so the ratio never divides by
        // zero.
        double tailingLevel = Math.Max(prstVar[tailingIndex], acqData.UnfilteredRawDataRmsNoise / 2);
        double signalLevel = Math.Max(acqData.SummedSamples[index], acqData.UnfilteredRawDataRmsNoise);
        if (signalLevel < acqData.UnfilteredRawDataRmsNoise)
        {
          signalLevel = acqData.UnfilteredRawDataRmsNoise;
        }
        else if (signalLevel > saturationThreshold)
        {
          signalLevel = tailingLevel * linearMinSNR * 2;
        }

        if (signalLevel < acqData.UnfilteredRawDataRmsNoise * Math.Pow(10, 1.6))
        {
          // At low signal the required SNR falls with the signal, to 4 dB at least. minSNR only
          // ever decreases along the scan.
          double newMinSnr = Math.Max(4, minSNR - (8 - (5 * Math.Log10((signalLevel / acqData.UnfilteredRawDataRmsNoise))))); // Math.Max as we do not accept anything below 4
          minSNR = Math.Min(minSNR, newMinSnr);
          linearMinSNR = Math.Pow(10, (minSNR / 5));
        }

        // find start of tailing
        if (tailingStartIndex < 0)
        {
          // Sample is within acqData and tailingAcqData, check if sample is below SNR threshold
          if (((signalLevel / tailingLevel) < linearMinSNR) && (signalLevel > (2 * linearNoise)) && (tailingLevel > linearNoise))
          {
            recomputeSummedValuesCounter++;

            // Wait a certain duration under the SNR
            if (recomputeSummedValuesCounter == consecutivePointsCount)
            {
              // The start is moved back two detection lengths, but not below 0.
              tailingStartIndex = Math.Max(tailingIndex - (2 * consecutivePointsCount), 0);
              recomputeSummedValuesCounter = 0;
            }
          }
          else
          {
            recomputeSummedValuesCounter = 0;
          }
        }
        else
        {
          // Count consecutive points where the signal is close to noise
          if (signalLevel < (2 * linearNoise))
          {
            averagingWindowExpectedTailing++;
          }
          else
          {
            averagingWindowExpectedTailing = 0;
          }

          // find end of tailing
          if (tailingLevel < linearNoise)
          {
            recomputeSummedValuesCounter++;
          }
          else if (((signalLevel / tailingLevel) < linearMinSNR))
          {
            recomputeSummedValuesCounter = 0;
          }
          else
          {
            recomputeSummedValuesCounter++;
          }

          if (recomputeSummedValuesCounter == (2 * consecutivePointsCount) || (averagingWindowExpectedTailing == (2 * consecutivePointsCount)))
          {
            StartEndTimeValues item = new StartEndTimeValues();
            item.traceTimeStart = tailingAcqData.ConvertSampleIndexToTraceTime(tailingStartIndex);
            item.traceTimeEnd = tailingAcqData.ConvertSampleIndexToTraceTime(tailingIndex);
            newTailingAreas.Add(item);

            // restart
            tailingStartIndex = -1;
            recomputeSummedValuesCounter = 0;
          }
        }

        index++;
        tailingIndex++;
      }

      if (tailingStartIndex > 0)
      {
        StartEndTimeValues item = new StartEndTimeValues();
        item.traceTimeStart = tailingAcqData.ConvertSampleIndexToTraceTime(tailingStartIndex);
        item.traceTimeEnd = tailingAcqData.ConvertSampleIndexToTraceTime(tailingIndex);
        newTailingAreas.Add(item);
      }

      // With one region or none, the full tailing patch is kept unchanged.
      if (newTailingAreas.Count > 1)
      {
        const int minMetersBetweenAreas = 30;
        double minimumHoleAccepted = Math.Max(3 * acqData.NominalPulseWidth, PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(minMetersBetweenAreas));

        // Merge areas when the distance between an end and the next start is small
        int startNodeIndex = 0;
        for (int i = 1; i < newTailingAreas.Count; i++)
        {
          double deltaStartEnd = (newTailingAreas[i].traceTimeStart - newTailingAreas[i - 1].traceTimeEnd);

          if (deltaStartEnd > minimumHoleAccepted)
          {
            double tailingAreaStart = newTailingAreas[startNodeIndex].traceTimeStart;
            double tailingAreaEnd = newTailingAreas[i - 1].traceTimeEnd;
            newTailingAcqDatas.Add(TrimAcqData(tailingAcqData, tailingAreaStart, tailingAreaEnd));
            startNodeIndex = i;

            if (i == newTailingAreas.Count - 1)
            {
              // We have not created the last node (case of two only frames with gap), trim remaining
              tailingAreaStart = newTailingAreas[i].traceTimeStart;
              tailingAreaEnd = newTailingAreas[i].traceTimeEnd;
              newTailingAcqDatas.Add(TrimAcqData(tailingAcqData, tailingAreaStart, tailingAreaEnd));
            }
          }
          else if (i == (newTailingAreas.Count - 1))
          {
            // Reduce last node end and create acq by trimming the last
            double tailingAreaStart = newTailingAreas[startNodeIndex].traceTimeStart;
            double tailingAreaEnd = newTailingAreas[i].traceTimeEnd;
            newTailingAcqDatas.Add(TrimAcqData(tailingAcqData, tailingAreaStart, tailingAreaEnd));
          }
        }
      }
      else
      {
        newTailingAcqDatas.Add(tailingAcqData); // keep the full zone
      }
    }

    /// <summary>
    /// Identifies the potential tailing zones.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <param name="physicalFiberCharacteristics">The physical fiber characteristics. (not a single one!)</param>
    /// <returns>A list of start and end time of zones with potential tailing.</returns>
    public static List<StartEndTimeValues> IdentifyPotentialTailingZones(AcquisitionData acqData, PhysicalFiberCharacteristics physicalFiberCharacteristics)
    {
      List<StartEndTimeValues> result = new List<StartEndTimeValues>();

      // heavily hit apd need to be found accurately near the pulse start or they cannot be corrected...
      double linearMaximum = 8;
      linearMaximum = Math.Pow(10, linearMaximum / 5);

      int decimator = (int)Math.Floor(acqData.NominalPulseWidth / acqData.DeltaT / 3);
      decimator = Math.Max(1, decimator);

      double bandwidthMax = 0.8 * acqData.Bandwidth; // 0.8
      double minDuration = 1 / (2 * Math.PI * bandwidthMax);
      // Ln of the linear ratio; times the time constant this gives the decay time to fall by the
      // linear maximum.
      double minSnrDiv = -Math.Log(Math.Pow(10, -linearMaximum / 5));
      int minPonTailPeriodInSamples = (int)Math.Ceiling(minDuration * minSnrDiv / acqData.DeltaT);
      decimator = Math.Min(decimator, minPonTailPeriodInSamples);

      int index = 0;
      float[] summedSamples = acqData.SummedSamples;
      int restrictedSize = summedSamples.Length - minPonTailPeriodInSamples;

      // The area may be interesting but it may hide others with partial tailings.
      while (index < restrictedSize)
      {
        float average = summedSamples[index];
        float result2 = summedSamples[index + minPonTailPeriodInSamples];
        // Pairs more than 8 dB apart mark a potential tailing zone. The scan then skips three
        // periods.
        if ((average / result2) > linearMaximum)
        {
          double startAt = acqData.ConvertSampleIndexToTraceTime(index);
          double stopAt = acqData.ConvertSampleIndexToTraceTime(index + minPonTailPeriodInSamples);
          result.Add(new StartEndTimeValues(startAt, stopAt));
          // The step is counted in samples.
          index += 3 * minPonTailPeriodInSamples;
        }

        index += decimator;
      }

      return result;
    }

    /// <summary>
    /// Computes the filtered rms noise in the interval specified.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="gainMode">The gain mode used.</param>
    /// <param name="start">The starting point in distance.</param>
    /// <param name="end">The ending point in distance.</param>
    /// <param name="normalizedRmsNoise">The normalized rms noise.</param>
    /// <param name="rawRmsNoise">The raw rms noise.</param>
    /// <param name="normalizedRMSNoiseZeroCorrectedDbOtdr">Normalized RMS noise, not using patch computed, whith partial subtraction of APD oscillations/stitch 0.</param>
    /// <param name="rawRMSNoiseZeroCorrectedDbOtdr">Raw RMS noise, not using patch computed, whith partial subtraction of APD oscillations/stitch 0.</param>
    /// <param name="rawZeroCorrectionOneAverage">One averaging of raw zero correction.</param>
    public static void ComputeFilteredRmsNoise(SinglePulseTrace trace, GainMode gainMode, double start, double end, out double normalizedRmsNoise, out double rawRmsNoise, out double normalizedRMSNoiseZeroCorrectedDbOtdr, out double rawRMSNoiseZeroCorrectedDbOtdr, out double rawZeroCorrectionOneAverage)
    {
      if (trace == null)
      {
        throw new ArgumentNullException("trace");
      }

      double startTof = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(start);
      double endTof = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(end);

      AcqSignalProcessing acqSignalProcessing = new AcqSignalProcessing();
      double otdrTimeToDiluttedTriplet = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
      acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.MaxAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.MinAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.MinimumFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.ComputeFilteredRMSNoiseInTimeInterval(trace, gainMode, startTof, endTof, out normalizedRmsNoise, out rawRmsNoise, out normalizedRMSNoiseZeroCorrectedDbOtdr, out rawRMSNoiseZeroCorrectedDbOtdr, out rawZeroCorrectionOneAverage);
    }

    /// <summary>
    /// Computes the filtered 98 percent noise level in the interval specified.
    /// </summary>
    /// <param name="trace">The trace.</param>
    /// <param name="gainMode">The gain mode used.</param>
    /// <param name="start">The starting point in distance.</param>
    /// <param name="end">The ending point in distance.</param>
    /// <param name="normalizedNoise">The normalized 98 percent noise.</param>
    /// <param name="rawNoise">The raw 98 percent noise.</param>
    public static void ComputeFiltered98PercentNoise(SinglePulseTrace trace, GainMode gainMode, double start, double end, out double normalizedNoise, out double rawNoise)
    {
      if (trace == null)
      {
        throw new ArgumentNullException("trace");
      }

      double startTof = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(start);
      double endTof = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(end);

      AcqSignalProcessing acqSignalProcessing = new AcqSignalProcessing();
      double otdrTimeToDiluttedTriplet = trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(1);
      acqSignalProcessing.TypicalAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.MaxAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.MinAttenuationDbOtdrPerSec = trace.FirstPhysicalFiberCharacteristics.MinimumFiberAttenuation / otdrTimeToDiluttedTriplet;
      acqSignalProcessing.ComputeFiltered98PercentNoiseInTimeInterval(trace, gainMode, startTof, endTof, out normalizedNoise, out rawNoise);
    }

    /// <summary>
    /// Remove useless info to the trace, to reduce some overhead, trace will keep working.
    /// </summary>
    /// <param name="acqData">The acq data with sum offset to reduce.</param>
    public static void ReduceOffsetSamples(AcquisitionData acqData)
    {
      double timeToConsiderForFlatness = Math.Max(acqData.NominalPulseWidth * 10, 30 * (1 / (2 * Math.PI * acqData.Bandwidth)));
      int retainedTimePoints = (int)(timeToConsiderForFlatness / acqData.DeltaT);
      retainedTimePoints = Math.Max(256, retainedTimePoints);

      // Keeps only the last retained points, at least 256.
      if (retainedTimePoints < acqData.SummedOffsetSamples.Length)
      {
        int indexOfFirstRetained = acqData.SummedOffsetSamples.Length - retainedTimePoints;
        float[] prevData = acqData.SummedOffsetSamples;
        acqData.SummedOffsetSamples = new float[retainedTimePoints];
        Array.Copy(prevData, indexOfFirstRetained, acqData.SummedOffsetSamples, 0, retainedTimePoints);
      }
    }

    /// <summary>
    /// Computes RBS normalisation based on the level measured on the internal samples.
    /// </summary>
    /// <param name="acqData">The acq data.</param>
    /// <returns>The factor for RBS normalisation.</returns>
    public static double NormalizeRbsWithInternalSamples(AcquisitionData acqData)
    {
      if (acqData.SummedInternalSamples == null)
      {
        return double.NaN;
      }

      double levelAtInternal = MeasureInternalLevelOnInternalSamples(acqData);

      if (double.IsNaN(levelAtInternal))
      {
        return double.NaN;
      }

      // Multiply by correction factor
      return acqData.ExpectedInjectionLinear / levelAtInternal;
    }

    /// <summary>
    /// Measures the internal level on internal samples.
    /// </summary>
    /// <param name="acqData">The acq data. (with internal samples)</param>
    /// <returns>NaN or the Summed sample / total averaging, non normalized (flat RBS).</returns>
    public static double MeasureInternalLevelOnInternalSamples(AcquisitionData acqData)
    {
      if (acqData.SummedInternalSamples == null)
      {
        return double.NaN;
      }

      float[] internalSamples = acqData.SummedInternalSamples;
      double averagingTimeInSeconds = Math.Max(2 / (2 * Math.PI * acqData.Bandwidth), acqData.NominalPulseWidth * 0.6);
      averagingTimeInSeconds = Math.Max(averagingTimeInSeconds, 40e-9);

      // Computed points to average after "end of signal detection point"
      int averagingPoints = (int)Math.Ceiling(averagingTimeInSeconds / acqData.DeltaT);
      averagingPoints = Math.Max(averagingPoints, 5);

      // the edge level is HIGHER or = than RBS in the close-end sample window: (if not = the cut is performed at the wrong position (earlier or late = measurement bias compared to the refl. level).
      // the level is LOWER than the RBS level if later - even is maybe difficult to measure
      int endIndex = (int)Math.Floor(acqData.TimeToOutputConnectorInternalSamples / acqData.DeltaT);
      int startOfAngulatedDesc50nsSamples = endIndex;

      if ((startOfAngulatedDesc50nsSamples > (internalSamples.Length - 1)) || (startOfAngulatedDesc50nsSamples < 2 * averagingPoints))
      {
        return double.NaN;
      }

      int startIndex = startOfAngulatedDesc50nsSamples - averagingPoints;
      double mean1 = DspTools.Mean(internalSamples, startIndex, startOfAngulatedDesc50nsSamples);
      double stdTest = DspTools.StandardDeviation(internalSamples, startIndex, startOfAngulatedDesc50nsSamples);
      double samplesLevel = acqData.ExpectedInjectionLinear * acqData.TotalAveraging;

      // Level more than a factor 2 off the expected sum: no measurement.
      if (((mean1 / samplesLevel) > 2) | ((samplesLevel / mean1) > 2))
      {
        return double.NaN;
      }

      double varNoiseFloor2 = acqData.UnfilteredRawDataRmsNoise;
      double varSpeckleNoise2 = (Math.Pow(10, acqData.SpeckleNoiseFor10nsPulse / 5) - 1) * samplesLevel / Math.Sqrt(acqData.NominalPulseWidth / 10e-9);
      double avgRmsSpeckleNoise = Math.Sqrt((varNoiseFloor2 * varNoiseFloor2) + (varSpeckleNoise2 * varSpeckleNoise2));

      if (stdTest > (2 * avgRmsSpeckleNoise))
      {
        return double.NaN;
      }

      if ((mean1 / varNoiseFloor2) < 2)
      {
        return double.NaN;
      }

      double mean2 = DspTools.Mean(internalSamples, startIndex - averagingPoints, startOfAngulatedDesc50nsSamples - averagingPoints);
      if (Math.Abs(mean2 - mean1) > (2 * avgRmsSpeckleNoise))
      {
        return double.NaN;
      }

      // consider noise * 1.6 to correct for speckle
      double cutOffRms = Math.Max(stdTest, 1.6 * avgRmsSpeckleNoise);
      double cutOffLevelPlus = mean1 + cutOffRms;
      double cutOffLevelMinus = mean1 - cutOffRms;

      // search the end of event...
      int hightCount = 0;
      int lowCount = 0;
      // Walk back from the connector until four consecutive samples leave the band. The mean is
      // taken from just after that point.
      for (int i = startOfAngulatedDesc50nsSamples; i >= 0; i--)
      {
        if (internalSamples[i] > cutOffLevelPlus)
        {
          hightCount++;
          if (hightCount <= 3)
          {
            continue;
          }

          startIndex = i + 4;
          break;
        }
        else if (internalSamples[i] < cutOffLevelMinus)
        {
          lowCount++;
          if (lowCount <= 3)
          {
            continue;
          }

          startIndex = i + 4;
          break;
        }
        else
        {
          hightCount = 0;
          lowCount = 0;
        }
      }

      double mean = DspTools.Mean(internalSamples, startIndex, startOfAngulatedDesc50nsSamples) / acqData.TotalAveraging;
      return mean;
    }

    /// <summary>
    /// Determines whether Differential Gain Analysis (DGA) is Applied or not on the AcquisitionData of the trace.
    /// </summary>
    /// <param name="singlePulseTrace">The SinglePulseTrace to inspect.</param>
    /// <returns>True if DGA detected; False otherwise.</returns>
    public static bool IsDiffGainAppliedOnTrace(SinglePulseTrace singlePulseTrace)
    {
      foreach (AcquisitionData acqData in singlePulseTrace.AcquisitionDatas)
      {
        if (acqData.LocalErrorType == AcquisitionDataLocalErrorType.Diffgain)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Change sourceData with ADC correction patches (no returns).
    /// </summary>
    /// <param name="sourceData">Input/output trace data.</param>
    public static void ApplyAdcUndershootCorrections(AcquisitionData sourceData)
    {
      float[] inputOutputSamples = sourceData.SummedSamples;

      // Call method with ref priority to get better performances by having the possibility of erasing source data.
      AcqSignalProcessing.ApplyAdcUndershootCorrections(sourceData, ref inputOutputSamples);
    }

    /// <summary>
    /// Computes the ADC undershoot error mask that will be applicable on the given sourceData and returns it.
    /// </summary>
    /// <param name="sourceData">The data for which the ADC undershoot mask will be applicable.</param>
    /// <returns>The ADC undershoot mask.</returns>
    public static AcquisitionData ComputeAdcUndershootMask(AcquisitionData sourceData)
    {
      AcquisitionData resultingMask = null;
      float[] sourceSamples = null;
      AcqSignalProcessing.ApplyAdcUndershootCorrections(sourceData, ref sourceSamples);

      if (sourceSamples != null)
      {
        resultingMask = sourceData.CloneWithoutSamples();
        resultingMask.LocalErrorType = AcquisitionDataLocalErrorType.AdcUndershoot;
        resultingMask.SummedSamples = sourceSamples;
      }

      return resultingMask;
    }

    /// <summary>
    /// Represents a start and end time.
    /// </summary>
    public struct StartEndTimeValues
    {
      /// <summary>
      /// Start time value.
      /// </summary>
      public double traceTimeStart;

      /// <summary>
      /// End time value.
      /// </summary>
      public double traceTimeEnd;

      /// <summary>
      /// Initializes a new instance of the <see cref="StartEndTimeValues"/> struct.
      /// </summary>
      /// <param name="timeStart">The start time value.</param>
      /// <param name="timeEnd">The end time value.</param>
      public StartEndTimeValues(double timeStart, double timeEnd)
      {
        this.traceTimeStart = timeStart;
        this.traceTimeEnd = timeEnd;
      }
    }
  }
}
