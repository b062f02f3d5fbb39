using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Defines whether a measurement is completed (<see cref="Completed">Completed</see>),
    /// not done (<see cref="NotDone">NotDone</see>) or an LFI measurement (<see cref="LiveFiber">LiveFiber</see>)
    /// </summary>
    [DataContract(Name = "OlmCompletionStatus")]
    public enum CompletionStatus
    {
        /// <summary>
        /// The test is not done.
        /// </summary>
        [EnumMember]
        NotDone = 0,

        /// <summary>
        /// The test completed without any error.
        /// </summary>
        [EnumMember]
        Completed = 1,

        /// <summary>
        /// The measurement was canceled.
        /// </summary>
        [EnumMember(Value = "Canceled")]
        Aborted = 2,

        /// <summary>
        /// Measurement cancelled due to traffic in the tested link.
        /// It is not a success nor an error and there are no trace.
        /// </summary>
        [EnumMember]
        LiveFiber = 3,

        /// <summary>
        /// Measurement canceled because of a hardware error.
        /// </summary>
        [EnumMember]
        HardwareError = 4,
        // Names the OLM analysis (208) reads and sets: a finished measurement is completed, one the user stopped is aborted.
        Finished = Completed, MeasureComplete = Completed, Pending = NotDone, TerminatedByUser = Aborted,
        // Names the OLM instrument (097) sets: a live fiber it detected, a measurement it or the user aborted, one not acquired;
        // results it found invalid have a code of their own.
        DetectedLiveFiber = LiveFiber, MeasurementAborted = Aborted, UserAbort = Aborted, NotAcquired = NotDone,
        [EnumMember] InvalidResults = 5,
        // Names the link view data (169) reads: a cancelled measurement is aborted, a failed one ended on a hardware error.
        Cancelled = Aborted, Failed = HardwareError,
        // A measurement being acquired, which the link view builders (209) tell apart.
        [EnumMember] Acquiring = 6,
        // Names the OLM application (064) reads: a complete (successful) measurement, one not completed, and a live fiber
        // detected, which ends with a warning and no trace.
        Complete = Completed, Success = Completed, NotCompleted = NotDone, LiveFiberDetected = LiveFiber, Warning = LiveFiber,
        // Names the OFM model (171) reads: a measurement the user stopped, one ended on a live fiber.
        StoppedByUser = Aborted, LiveFiberNotDetected = LiveFiber,
        // Names the export to SOR (176) reads: a canceled measurement, one with no fiber detected, one never done.
        Canceled = Aborted, [EnumMember] NoFiberDetected = 7, None = NotDone,
        // A measurement the iOLM catalog's save (139) tells apart: it ended on a reflective event.
        [EnumMember] ReflectiveEvent = 8,
    }
}
