/*
 * Holds the string ids for members of the RFC 2544 instrument: a status for each test, frame size
 * setup, load values at layers 1 to 3, trial and burst parameters, run progress, and step and
 * threshold settings. Every id is a C# const and is compiled into each caller, so a changed value
 * reaches callers only when they are rebuilt.
 */
namespace Ralsanex.Protocol.Rfc.Instrument
{
  using Ralsanex.Kernos.Instrument;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Protocol.Design.Instrument;
  using DateTimes = Ralsanex.Kernos.Platform.DateTimes;


  /// <summary>
  /// Member Ids for the Rfc2544_3389 instrument.
  /// </summary>
  public class MemberIdsRfc
  {
    /// <summary>
    /// One status id for each of the four tests: latency, throughput, back-to-back and frame loss.
    /// </summary>
    public const string LatencyTestStatus = "LatencyTestStatus";
    public const string ThroughputTestStatus = "ThroughputTestStatus";
    public const string BackToBackTestStatus = "BackToBackTestStatus";
    public const string FrameLossTestStatus = "FrameLossTestStatus";
    public const string FrameSizeDistribution = "FrameSizeDistribution";
    /// <summary>
    /// User frame sizes have exactly seven slot ids, UserFrameSize1 to UserFrameSize7, listed after
    /// the quantity id; no id exists for an eighth slot.
    /// </summary>
    public const string UserFrameSizeQuantity = "UserFrameSizeQuantity";
    public const string UserFrameSize1 = "UserFrameSize1";
    public const string UserFrameSize2 = "UserFrameSize2";
    public const string UserFrameSize3 = "UserFrameSize3";
    public const string UserFrameSize4 = "UserFrameSize4";
    public const string UserFrameSize5 = "UserFrameSize5";
    public const string UserFrameSize6 = "UserFrameSize6";
    public const string UserFrameSize7 = "UserFrameSize7";
    public const string CoupledStatus = "CoupledStatus";
    public const string Flow = "Flow";
    public const string CurrentTest = "CurrentTest";
    public const string TestState = "TestState";
    public const string TxFrameCount = "TxFrameCount";
    public const string RxFrameCount = "RxFrameCount";
    private const string TestDuration = "TestDuration";
    /// <summary>
    /// Bits per second and percent ids come once for each of layers 1, 2 and 3, while Fps has a
    /// single id for all layers.
    /// </summary>
    public const string BpsLayer1 = "BpsLayer1";
    public const string BpsLayer2 = "BpsLayer2";
    public const string BpsLayer3 = "BpsLayer3";
    public const string Fps = "Fps";
    public const string PercentLayer1 = "PercentLayer1";
    public const string PercentLayer2 = "PercentLayer2";
    public const string PercentLayer3 = "PercentLayer3";
    /// <summary>
    /// Burst size ids are given in bytes for each layer and in frames.
    /// </summary>
    public const string BytesPerBurstLayer1 = "BytesPerBurstLayer1";
    public const string BytesPerBurstLayer2 = "BytesPerBurstLayer2";
    public const string BytesPerBurstLayer3 = "BytesPerBurstLayer3";
    public const string FramesPerBurst = "FramesPerBurst";
    public const string Percent = "Percent";
    public const string CutThrough = "CutThrough";
    public const string StoreAndForward = "StoreAndForward";
    public const string TrialCount = "TrialCount";
    public const string Duration = "Duration";
    public const string Accuracy = "Accuracy";
    public const string AcceptableErrorCount = "AcceptableErrorCount";
    public const string ValidationCount = "ValidationCount";
    public const string BurstDuration = "BurstDuration";
    public const string BurstCount = "BurstCount";
    public const string Granularity = "Granularity";
    /// <summary>
    /// The id string reads CopyFromThroughputResultStatus, with singular Result, while the constant
    /// name says Results, so use the constant rather than its name.
    /// </summary>
    public const string CopyFromThroughputResultsStatus = "CopyFromThroughputResultStatus";
    public const string RateMargin = "RateMargin";
    /// <summary>
    /// Run progress ids: the current trial, frame size index and validation, plus timing and a
    /// status message.
    /// </summary>
    public const string CurrentTrial = "CurrentTrial";
    public const string CurrentFrameIdx = "CurrentFrameIdx";
    public const string MinimumTestTime = "MinimumTestTime";
    public const string StatusMessage = "StatusMessage";
    public const string StartTime = "StartTime";
    public const string ElapsedTime = "ElapsedTime";

    public const string CurrentValidation = "CurrentValidation";
    public const string CurrentStep = "CurrentStep";
    /// <summary>
    /// StepRates has both Flow1 and Flow2 variants, while SetAllToRate has only a Flow2 variant
    /// besides its plain form.
    /// </summary>
    public const string StepRates = "StepRates";
    public const string StepRatesFlow1 = "StepRatesFlow1";
    public const string StepRatesFlow2 = "StepRatesFlow2";
    public const string SetAllToRate = "SetAllToRate";
    public const string SetAllToRateFlow2 = "SetAllToRateFlow2";
    public const string MaximumRate = "MaximumRate";
    public const string Minimum = "Minimum";
    public const string Maximum = "Maximum";
    public const string Average = "Average";
    public const string Current = "Current";
    public const string FrameSize = "FrameSize";
    public const string StepRate = "StepRate";
    public const string Rate = "Rate";
    /// <summary>
    /// Ids that select how values are read: unit, result unit, layer, result type, step and mode.
    /// </summary>
    public const string BelowMeasurementThreshold = "BelowMeasurementThreshold";
    public const string Unit = "Unit";
    public const string ResultUnit = "ResultUnit";
    public const string Layer = "Layer";
    public const string ResultType = "ResultType";
    public const string Step = "Step";
    public const string Mode = "Mode";
    public const string CopyFromResult = "CopyFromResult";
  }
}
