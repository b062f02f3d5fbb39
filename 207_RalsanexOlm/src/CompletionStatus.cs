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
        // Results the OLM instrument (097) found invalid.
        [EnumMember] InvalidResults = 5,
        // A measurement being acquired, which the link view builders (209) tell apart.
        [EnumMember] Acquiring = 6,
        // A measurement with no fiber detected, which the export to SOR (176) reads.
        [EnumMember] NoFiberDetected = 7,
        // A measurement the iOLM catalog's save (139) tells apart: it ended on a reflective event.
        [EnumMember] ReflectiveEvent = 8,
    }
}
