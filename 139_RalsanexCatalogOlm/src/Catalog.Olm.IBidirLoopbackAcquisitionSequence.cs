namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Manages the advancement of a sequence of dual-direction OLM acquisition steps
    /// on sections that are connected by a patchcord/jumper at the tested ends.
    /// Individual acquisitions are executed on terminated sides (either SM or local, depending on modules).
    /// This interface is meant to be implemented by the services using this sequence (Bird From Hell, Single Fiber Test).
    /// If this sequence is simple enough, the interface could also be implemented by the OLM service, and the sequence
    /// executed (without loops) independently for single mode or multimode tracks. Such sequence would also be executed
    /// using Start, AcqCompletedEventArgs.LastStep, AcqCompletedEventArgs.Step, ...
    /// </summary>
    public interface IBidirLoopbackAcquisitionSequence
    {
        /// <summary>
        /// True if Dual acquisition sequence in progress.
        /// If false, either it hasn't started, is done (in that case 
        /// IsLoopBackStepCompleted should be true for all steps), or was aborted.
        /// </summary>
        bool IsInProgress { get; }

        /// <summary>
        /// This property should be needed only by the OLM service which implements IOlmInstrumentService.StopCalibration().
        /// OLM apps don't need to call it directly.
        /// </summary>
        bool Aborted { get; }

        /// <summary>
        /// Step numbers are shared with GetStepNumber and IsBidirLoopbackStepCompleted.
        /// </summary>
        int CurrentBidirLoopbackStepNumber { get; }

        bool IsBidirLoopbackStepCompleted(int step);
        int GetStepNumber(OlmMeasurementTest olmMeasurementTest);
        /// <summary>
        /// Tells, for a given measurement, whether its side is acquired first in the dual-direction
        /// sequence.
        /// </summary>
        bool IsAcquiredFirst(OlmMeasurementTest olmMeasurementTest);
    }
}
