using System;

#pragma warning disable 1591

namespace Ralsanex.Fip.Device
{
    public enum UvcRequestCodes : int
    {
        SET_CUR = 0x01,
        GET_CUR = 0x81
    }

    public enum ExtensionUnitProperty : int
    {
        XU1_POWER_MODE = 1,
        XU1_FOCUS_ABSOLUTE = 2,
        XU1_EXPOSURE = 3,
        XU1_LED_STATE = 4,
        XU1_ILLUM_BRIGHTNESS = 5,
        XU1_AUTO_ILLUM_BRIGHTNESS = 6,
        XU1_AUTO_CENTER = 7,
        XU1_CENTER_FOUND = 8,
        XU1_CLADDING_SIZE = 9,
        XU1_FIBER_TYPE = 10,
        XU1_FOCUS_METER = 11,
        XU1_AUTO_CAPTURE = 12,
        XU1_PROBE_TEMP = 13,
        XU1_MALFUNCTION_ID = 14,
        XU1_PROBE_READY = 15,
        XU1_SENSOR_SKIP = 16,
        XU1_SENSOR_WINDOW_POSITION = 17,
        XU1_SWITCH_TO_PROG = 18,
        XU1_VERSIONS = 19,
        XU1_CPU_ID = 20,
        XU1_CMOS_TEST_MODE = 21,
        XU1_SENSOR_STANDBY = 22,
        XU1_SENSOR_CONTROL = 23,
        XU1_DIRECT_MOTOR_CONTROL = 24,
        XU1_BUTTON_CONTROL = 25,
        XU1_PROCESSING_STATUS = 26,
        XU1_CAPTURE_EVENTS = 27,
        XU1_OTHER_PROPERTIES = 28,
        XU1_SHOW_MF_OVERLAY = 29,
        XU1_TIP = 30,
        XU1_GETIMAGE = 31
    };

    public enum ExtendedXUProperty : int
    {
        XU2_SOURCEFIELD = 1,
        XU2_POLARITYCONTINUITY_ENABLED = 2,
        XU2_SOURCESTATUS = 3,
        XU2_GET_SOURCE_IMAGE = 4,
        XU2_AR_COATED_MPO = 5,
        XU2_OPTIONS = 6
    };

    public enum ExtendedXUIndices : int
    {
        IdFirstByte = 0,
        IdSecondByte = 1,
        Request = 2,
        DataFirstByte = 3
    };

    public enum LedColor
    {
        Blue = 0,
        Green = 1,
        Red = 2,
        White = 3
    }

    public enum LedState
    {
        Off = 0,
        On = 1,
        Blink = 2
    }

    public enum PowerMode
    {
        Full = 0,
        Save = 1,
        /// <summary>
        /// The values are not contiguous (no 2 or 4), so they cannot be treated as a range.
        /// </summary>
        Suspend = 3,
        UsbToWiFi = 5
    }

    /// <summary>
    /// The current probe readiness state
    /// </summary>
    public enum ProbeReadiness : byte
    {
        /// <summary>
        /// A byte with 0xFF for Unknown, so a cast from an unexpected byte is not rejected.
        /// </summary>
        NotReady = 0x0,
        WarmingUp = 0x1,
        Ready = 0x2,
        Malfunction = 0x3,
        Unknown = 0xFF
    }

    public enum Magnification
    {
        Unknown = 0,
        High,
        Medium,
        Low
    }

    public enum FiberType
    {
        SingleCore = 0,
        MultipleCore = 1,
        ThreeCapturesMultipleCore = 2,
        Transceiver = 3,
    }

    /// <summary>
    /// Flag values; several can be set together and are tested by bitwise and.
    /// </summary>
    [Flags]
    public enum ProcessingStatus
    {
        None = 0x00,
        AutoFocusInProgress = 0x01,
        AutoFocusTimeout = 0x02,
        AutoFocusManualOverride = 0x04,
    }

    /// <summary>
    /// The warning code as indicated by MF_WARNING.
    /// </summary>
    public enum WarningCode
    {
        None = 0,
        GetInfoError = 200,
        SetMagnificationError = 201,
        UvcMalfunction = 202,
        EventsVideoProblem = 204,
        WarmUpTimeout = 205,
        WarmUpProblem = 206,
        TemperatureTooLow = 207,
        LowBatteryWarning = 208,
        DualModeWarning = 209,
        BatteryWarning = 210,
        PmicNotUpdatedWarning = 211
    }

    /// <summary>
    /// The critical error code as indicated by MF_CRITICAL_ERROR.
    /// </summary>
    public enum CriticalErrorCode
    {
        None = 0,
        CannotFindMotorZero = 102,
        EepromCorrupted = 103,
        CmosMalfunction = 104,
        TemperatureTooHigh = 105,
        ProtectionViolation = 106,
        MoveTimeout = 107,
        UnsupportedError = 108,
        MoveError = 109,
        ProtectionProblem = 110,
        ProbeConnectError = 300,
        ProbeResumeVideoError = 301,
        HardwareIncompatible = 400,
        HardwareObsolete = 401,
        FirmwareIncompatible = 402,
        FirmwareUpdateFailed = 403,        
    }

    public enum CriticalErrorLevel
    {
        None = 0,
        InternalError = 1,
        TemperatureTooHigh = 2,
        ProtectionViolation = 3,
        ProbeConnectError = 4,
        HardwareIncompatible = 5,
        HardwareObsolete = 6,
        FirmwareIncompatible = 7,
        FirmwareUpdateFailed = 8,
    }

    /// <summary>
    /// Each code is one bit so several malfunctions can be reported in one value.
    /// </summary>
    [Flags]
    public enum MalfunctionCode
    {
        None = 0x0,
        CannotFindMotorZero = 0x1,
        WarmUpTimeout = 0x2,
        WarmUpProblem = 0x4,
        EepromCorrupted = 0x8,
        CmosMalfunction = 0x10,
        TemperatureTooHigh = 0x20,
        TemperatureTooLow = 0x40,
        ProtectionViolation = 0x80,
        ProtectionProblem = 0x100,
        EventsVideoProblem = 0x200,
        ProgrammingModeProblem = 0x400,
        UvcMalfunction = 0x800,
        UnsupportedError = 0x1000,
        MoveError = 0x2000,
        MoveTimeout = 0x4000,
        SetMagnificationError = 0x8000,
        GetInfoError = 0x10000,
        BatteryError = 0x20000,
        LowBatteryWarning = 0x40000,
        DualModeWarning = 0x80000,
        PmicNotUpdated = 0x100000,
        /// <summary>
        /// Mask of the malfunction bits treated as critical; it must be kept in step with the
        /// individual bits when one is added or reclassified.
        /// </summary>
        CriticalErrorMask = 0x71B9,
        /// <summary>
        /// Mask of the malfunction bits treated as warnings; its bits do not overlap
        /// CriticalErrorMask.
        /// </summary>
        WarningMask = 0x1F8E46
    }

    /// <summary>
    /// Describes the probe's current status
    /// </summary>
    public enum ProbeStatus : int
    {
        Unknown = -1,
        /// <summary>
        /// No probe detected
        /// </summary>
        Undetected = 0,
        /// <summary>
        /// Probe detected and ready
        /// </summary>
        Detected = 1,
        /// <summary>
        /// Probe is either in initialization process or cannot even answer
        /// the device status request.
        /// </summary>
        Initializing = 2,
        /// <summary>
        /// Probe is detected, but warming up
        /// </summary>
        WarmingUp = 3,
        /// <summary>
        /// Probe is either detected and waiting for warming up or warm up is
        /// already in progress, but warm up timeout is exceeded
        /// </summary>
        WarmUpTimeout = 4,
        /// <summary>
        /// Probe is ready to work
        /// </summary>
        Ready = 5,
        /// <summary>
        /// Probe is ready to work, but some non-critical events occurred and
        /// CmaxAPI recommends to perform some action to fix it.
        /// This error code might be returned by probe 415 when AR MPO tip
        /// is connected and its state detection failed.
        /// </summary>
        ReadyWithRecommendedAction = 6,
        /// <summary>
        /// Probe updater is required in the following cases:
        /// - Fips14 is connected and communication protocol is not CmaxAPI or CmaxAPI2
        /// - connected device is Fip14 and communication protocol is Cmax2Api, but the
        /// communication protocol returned from the device is not equal
        /// x to Fip14SupportedCmaxApi2.NEW or Fip14SupportedCmaxApi.OLD;
        /// connected device type (Probe410, Probe420 or Probe430) has not been determined yet
        /// </summary>
        FirmwareUpdateRequired = 7,

        /// <summary>
        /// The device is in the critical physical error state.
        /// The most probable cause of this status is that the device motor is not initialized
        /// some critical device health parameter, such as temperature, is out of range, or
        /// the device is not calibrated.
        /// The device must be sent for service.
        /// </summary>
        CriticalError = 8,
    }

    #pragma warning restore 1591
}
