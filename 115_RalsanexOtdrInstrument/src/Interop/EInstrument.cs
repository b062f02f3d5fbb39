namespace Ralsanex.Otdr.Instrument.Interop {
  /// <summary>
  /// Interop enums mirror the COM type library by ordinal, so their member order must not change.
  /// </summary>
  internal enum EAcquisitionMode {
    Time,
    RealTime,
    Averaging,
    ContinuousAveraging
  }// EAcquisitionMode

  /// <summary>
  /// Has no pipeline state; the public AcquisitionState adds one after these four.
  /// </summary>
  internal enum EAcquisitionState {
    Idle,
    Otdr,
    AutoSettings,
    FirstConnectorCheck
  }// EAcquisitionState

  /// <summary>
  /// Member order sets the numbers sent over COM, and FiberA is last here, so alphabetic order is
  /// not the numeric order.
  /// </summary>
  internal enum EFiberCode {
    FiberB,
    FiberC,
    FiberD,
    FiberE,
    FiberF,
    FiberA
  }// EFiberCode

  internal enum EGainModeOption {
    Automatic,
    VisitAllModes,
    CustomGainMode
  }// EGainModeOption

  /// <summary>
  /// Values are explicit and not in declaration order; each must keep its number.
  /// </summary>
  internal enum EModuleStartupMode {
    BootLoaderOnly = 3,
    MinimumDsp = 2,
    NormalDsp = 1,
    PowerOnOnly = 4,
    // A flag added to a mode: no hot checks once initialized. Firmware that does not know it
    // refuses the combination, and the mode is then sent alone.
    NoHotChecksAfterInit = 8
  }// EModuleStartupMode

  /// <summary>
  /// The Guid ties this enum to its type-library definition.
  /// </summary>
  [System.Runtime.InteropServices.Guid("8A93C6AA-F7A1-4F96-920D-9397FA749AAA")]
  internal enum EModuleState {
    Uninitialized,
    InitializeInProgress,
    Ready,
    Busy,
    Disconnected,
    Defective
  }// EModuleState

  internal enum ERepetitionPeriodOption {
    Optimize,
    Safe,
    CustomRepetitionPeriod
  }// ERepetitionPeriodOption

  internal enum ESamplingResolutionOption {
    AutomaticSamplingResolution,
    CustomSamplingResolution
  }// ESamplingResolutionOption
}
