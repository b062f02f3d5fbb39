/*
 * Status codes carried in the first byte of each reply from the optical power meter, as read by
 * OpticalPowerMeterStream.Flush. The values are explicit and have gaps. The cast in Flush does no
 * range check, so a byte with no named member still becomes a value of this type.
 */
namespace Ralsanex.MiniToolbox {
    public enum OpticalPowerMeterErrorId
    {
        /// <summary>
        /// Flush treats any value above zero as failure and throws after its retry loop; only zero
        /// lets a command succeed.
        /// </summary>
        Success = 0,
        IncompatibleHardware = 3,
        ProtocolError = 5,
        UndefinedCommand = 6,
        BadCommandLevel = 7,
        ParametersError = 8,
        AnswerTooLong = 9,
        CommunicationError = 10,
        EmbeddedSoftwareNeeded = 11,
        EepromCorrupted = 13,
        AdcConversionError = 14,
        InternalTimeoutOccur = 15,
        CommunicationCounterOverflow = 17,
        InvalidReference = 18,
        LightOnDetector = 19,
        BadWavelengthReceived = 20,
        NeedRecalibration = 22,
        UnstableMeasures = 28,
        NonCalibratedSource = 29,
        NonCalibratedWattmeter = 30,
        NonSpecifiqueError = 33,
        Configurationerror = 34,
        CharStringTooLong = 35,
        CalibrationInconsistance = 36,
        ProtectedEprom = 40,
        IncompatibleEeprom = 41,
        EepromWriteError = 42,
        EepromUnanswer = 43,
        CalibrationEepromAbsent = 44,
        DataEepromAbsent = 45,
        PowerMeterAbsent = 50,
        InvalidMode = 51,
        InvalidWavelength = 52,
        NullingInProgress = 53,
        InvalidSourceState = 54,
        InvalidUnit = 55,
        InvalidScale = 56,
        InvalidType = 57,
        NoValue = 58,
        SourceAbsent = 60,
        UnableToUseSource = 61,
        AutoLambdaStateInvalid = 62,
        UnableToFindItem = 70,
        MemoryFull = 71,
        MemoryEmpty = 72,
        BadAnlalogiqueCanal = 73,
        ThermistanceAbsent = 74,
        ModuleTooHot = 75,
        ModuleTooCold = 76,
        FpgaNonFunctionnal =77,
        /// <summary>
        /// On this code, Flush resends the command up to its retry limit instead of failing at
        /// once.
        /// </summary>
        InvalidCrc=80,
        /// <summary>
        /// Flush reads the status from a single byte, 0 to 255, so that path never produces this
        /// value.
        /// </summary>
        TimeoutInstrument=1000
    }

}
