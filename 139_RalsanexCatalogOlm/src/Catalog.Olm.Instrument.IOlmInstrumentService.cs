/*
 * Declares what an OLM instrument service exposes. Initialization takes an untyped address object,
 * which the Address property returns. Release, CleanUp and the inherited Dispose are separate
 * members. Other members cover module capability flags, wavelength sets per port kind, test cord
 * length limits, measurement type checks, and commands to start acquisitions, SFP recommendation
 * acquisitions and calibrations or to stop them. Many events report the start, progress,
 * completion and errors of that work, as well as module and state changes. Implementers and
 * consumers share only this contract, which fixes no call order.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.OpticalSwitch;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;

namespace Ralsanex.Catalog.Olm
{
  /// <summary>
  /// OlmInstrumentService service interface.
  /// </summary>
  public interface IOlmInstrumentService : IDisposable
  {
    /// <summary>
    /// Initializes the OlmInstrumentService.
    /// </summary>
    void Initialize(object address);

    /// <summary>
    /// Separate from CleanUp and from the Dispose inherited through IDisposable, so an implementer
    /// may give each of the three its own effect.
    /// </summary>
    void Release();

    /// <summary>
    /// Gets or sets the current configuration.
    /// </summary>
    /// <value>The current configuration.</value>
    Kernos.Instrument.Configuration CurrentConfiguration { get; set; }

    /// <summary>
    /// Gets the default configuration of the instrument.
    /// </summary>
    /// <value>The default configuration.</value>
    Kernos.Instrument.Configuration DefaultConfiguration { get; }


    Kernos.Instrument.State State { get; }

    bool IsModuleD { get; }

    bool IsUnbalancedSplittersTopologySupported { get; }

    bool IsSmPlusSmLiveOnly { get; }

    bool CheckConnectorSaverPresent();
    
    bool HasSmOrSmLive { get; }

    bool IsSmLiveOnly { get; }

    ModuleInformation UnitB { get; set; }

    void StartAcquisition();

    void StartSfpRecommendationAcquisition();

    void Stop();

    void CleanUp();

    /// <summary>
    /// Most wavelength sets come in two forms, a raw double array and a
    /// WavelengthSelectionCollection. The dark-plus-live set has only the selection form.
    /// </summary>
    double[] DarkPortWavelengths { get; }

    WavelengthSelectionCollection DarkPortWavelengthsSelections { get; }

    WavelengthSelectionCollection DarkPlusLivePortWavelengthsSelections { get; }

    double[] MMDarkPortWavelengths { get; }

    WavelengthSelectionCollection MMDarkPortWavelengthsSelections { get; }

    double[] LivePortWavelengths { get; }

    WavelengthSelectionCollection LivePortWavelengthsSelections { get; }

    bool IsTunable { get; }

    WavelengthInfo GetAvailableWavelengthsWithChannels();

    MeasurementTypeSelectionCollection MeasurementTypeSelections { get; }

    bool IsMeasurementTypeAvailable(string measurementType);

    bool PowerMeterSupported { get; }

    bool RemoteConnectionSupported { get;}

    bool AcquisitionInProgress { get; }

    int AcquisitionCompletionPercent { get; }

    string SerialNumber { get; }

    object Address { get; }

    string ModelName { get; }
    
    DateTime? CalibrationDate { get; }

    /// <summary>
    /// Wavelengths are looked up by a measurement type string. DefaultSupportedWavelengths is the
    /// variant that takes no type.
    /// </summary>
    List<double> SupportedWavelengths(string measureType);

    List<double> DefaultSupportedWavelengths { get; }

    void AddInstrumentInformationInOlmData(OlmData olmData);

    OlmInstrument OlmInstrument { get; }

    /// <summary>
    /// Cord limits appear as a collection, as a single TestCordLengthLimits, and as six flat
    /// doubles holding the minimum and maximum for launch, loop and receive. The interface states
    /// no unit for them.
    /// </summary>
    TestCordLengthLimitsCollection TestCordLengthLimitsCollection { get; }

    TestCordLengthLimits TestCordLengthLimits { get; }

    double MinimumLaunchLimit { get; }
    
    double MaximumLaunchLimit { get; }

    double MinimumLoopLimit { get; }

    double MaximumLoopLimit { get; }

    double MinimumReceiveLimit { get; }

    double MaximumReceiveLimit { get; }

    string InstrumentSlot { get; }

    AcquisitionSequence AcquisitionSequence { get; }

    bool IsLiveFiberDetected { get; }

    /// <summary>
    /// Keys on the same measurement type string as IsMeasurementTypeAvailable and
    /// SupportedWavelengths.
    /// </summary>
    bool IsSplitterSupportedInMeasurementType(string measurementType);

    /// <summary>
    /// Three completion events share AcqCompletedEventArgs: one for a single acquisition, one per
    /// sequence step and one for the whole sequence. The matching started events are declared
    /// further down.
    /// </summary>
    event EventHandler<AcqCompletedEventArgs> AcquisitionCompleted;

    event EventHandler<AcqCompletedEventArgs> AcquisitionSequenceStepCompleted;

    event EventHandler<AcqCompletedEventArgs> AcquisitionSequenceCompleted;

    event EventHandler AcquisitionReady;

    event EventHandler<AcqUpdatedEventArgs> AcquisitionUpdated;

    /// <summary>
    /// Occurs before acquisition started, to ask application if autonaming can be done for example.
    /// </summary>
    event EventHandler<EventArgs> AcquisitionStarting;

    event EventHandler AcquisitionStarted;

    event EventHandler AcquisitionSequenceStarted;

    event EventHandler<SequenceStepStartedEventArgs> AcquisitionSequenceStepStarted;

    event EventHandler AcquisitionSequenceCleaned;

    event EventHandler CalibrationStarted;

    event EventHandler<CalibrationCompletedEventArgs> CalibrationCompleted;

    event EventHandler SfpRecommendationAcquisitionStarted;

    event EventHandler<SfpRecommendationAcquisitionCompletedEventArgs> SfpRecommendationAcquisitionCompleted;

    event EventHandler<AcqUpdatedEventArgs> SfpRecommendationAcquisitionUpdated;

    event EventHandler LiveFiberDetected;
    
    event EventHandler<AsyncErrorEventArgs> AsyncError;

    event EventHandler<TuningModuleEventArgs> TuningModuleStateChanged;

    event EventHandler InstrumentDisposed;

    event EventHandler InitializationCompleted;

    event EventHandler<StateChangedEventArgs> StateChanged;

    event EventHandler ModuleDisconnected;

    event EventHandler ModuleNotPresent;

    event EventHandler ModuleChanged;

    event EventHandler SingleFiberBidirUsedChanged;

    event EventHandler SingleFiberBidirDirectionChanged;

    event EventHandler<OlmMessageEventArgs> Message;

    void CleanAcquisitionSequence();

    bool IsMpoFodUsed { get; set; }

    bool IsSingleFiberBidirUsed { get; set; }

    LocationsDirection SingleFiberBidirSelectedDirection { get; set; }

    bool IsMultimodeOnly { get; }

    bool AtLeastOneSM { get; }

    bool AtLeastOneMM { get; }

    /// <summary>
    /// Returns bool? so an implementer has a third answer, null, besides activated and not
    /// activated for the given option type.
    /// </summary>
    bool? IsOptionActivated(Type type);

    bool IsMpoCableSupported { get; }
    void OnRemoteBidirAcquisitionCompleted(bool aborted);
    void FireLiveFiberDetected(object sender);
    /// <summary>
    /// The second overload adds a previous calibration measurement and a calibration model to the
    /// calibration type and fail-on-diagnostic flag.
    /// </summary>
    void StartCalibration(CalibrationType newCalibrationType, bool newFailOnDiagnostic);
    void StartCalibration(CalibrationType newCalibrationType, bool newFailOnDiagnostic, OlmMeasurement previousCalibration, Catalog.Olm.Models.OlmCalibration olmCalibration);
  }
}
