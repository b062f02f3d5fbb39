namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Command ids of the alarm and error injection commands, which open each serialized
    /// command; they follow the framework's numbering of commands from 100.
    /// </summary>
    internal enum BaseInjectionCommandTypes : uint
    {
        SetAlarmGenerationStatus = 100,
        SetAlarmBurstMode,
        SetAlarmBurstStatus,
        SetAmountOfManualErrors,
        SetAutomatedErrorRate,
        SetAutomatedErrorGenerationStatus,
        SetAutomatedErrorContinuousModeStatus,
        SetErrorBurstMode,
        SetErrorBurstStatus,
        SendManualError,
        SetAlarmBurstDuration,
        SetAlarmBurstPeriod,
        SetErrorBurstDuration,
        SetErrorBurstPeriod
    }
}
