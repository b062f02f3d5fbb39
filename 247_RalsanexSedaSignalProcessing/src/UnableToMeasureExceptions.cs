using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Exception raised when pulses are incompatible (e.g. binding of pulses of different widths, ...)
    /// </summary>
    [Serializable]
    public class IncompatiblePulsesException : UnableToMeasureException
    {
        public IncompatiblePulsesException() { }
        public IncompatiblePulsesException(string message) : base(message) { }
        public IncompatiblePulsesException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// With DefaultMessage the localized resource text is returned and base.Message is not
        /// used. Every exception in this file applies the same rule with its own resource entry.
        /// </summary>
        public override string Message => DefaultMessage ? Properties.Resources.IncompatiblePulsesExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when PBS calibration is not finished.
    /// </summary>
    [Serializable]
    public class IncompletePbsCalibrationException : UnableToMeasureException
    {
        public IncompletePbsCalibrationException() { }
        public IncompletePbsCalibrationException(string message) : base(message) { }
        public IncompletePbsCalibrationException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.IncompletePbsCalibrationExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when the provided measurement lasts are not of the same length.
    /// </summary>
    [Serializable]
    public class InconsistentTracesLengthException : UnableToMeasureException
    {
        public InconsistentTracesLengthException() { }
        public InconsistentTracesLengthException(string message) : base(message) { }
        public InconsistentTracesLengthException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.InconsistentTracesLengthExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when the internal fiber is too short.
    /// This error is raised for two different cases : Either the measurement is too short to characterize the internal fiber, or the internal fiber is too short
    /// for the current pulse width and has less than two values higher than first as specified by PBS specifications.
    /// </summary>
    [Serializable]
    public class InternalFiberTooShortAccordingToPulseLengthException : UnableToMeasureException
    {
        public InternalFiberTooShortAccordingToPulseLengthException() { }
        public InternalFiberTooShortAccordingToPulseLengthException(string message) : base(message) { }
        public InternalFiberTooShortAccordingToPulseLengthException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// One resource text covers both cases in the summary, so Message alone does not tell a
        /// measurement too short to characterize the fibre apart from a fibre too short for the
        /// pulse width.
        /// </summary>
        public override string Message => DefaultMessage ? Properties.Resources.InternalFiberTooShortAccordingToPulseLengthExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when the internal fiber length is under an allowed value.
    /// </summary>
    [Serializable]
    public class InternalFiberTooShortException : UnableToMeasureException
    {
        public InternalFiberTooShortException() { }
        public InternalFiberTooShortException(string message) : base(message) { }
        public InternalFiberTooShortException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.InternalFiberTooShortExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when the internal fiber contains invalid data.
    /// </summary>
    [Serializable]
    public class InvalidDataOnInternalFiberException : UnableToMeasureException
    {
        public InvalidDataOnInternalFiberException() { }
        public InvalidDataOnInternalFiberException(string message) : base(message) { }
        public InvalidDataOnInternalFiberException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.InvalidDataOnInternalFiberExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when an invalid launch level cut is computed. A new measurement must be performed.
    /// </summary>
    [Serializable]
    public class InvalidLaunchLevelModificationException : UnableToMeasureException
    {
        public InvalidLaunchLevelModificationException() { }
        public InvalidLaunchLevelModificationException(string message) : base(message) { }
        public InvalidLaunchLevelModificationException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.InvalidLaunchLevelModificationExceptionMessage : base.Message;
    }

    /// <summary>
    /// Exception raised when the computed span position is not valid (e.g. start position after the end, ...).
    /// </summary>
    [Serializable]
    public class InvalidSpanPositionException : UnableToMeasureException
    {
        /// <summary>
        /// Set only by the flag constructor and read only by Message. Every other construction path
        /// leaves both false.
        /// </summary>
        private readonly bool spanStartFailed;
        private readonly bool spanEndFailed;
        public InvalidSpanPositionException() { }
        public InvalidSpanPositionException(string message) : base(message) { }
        public InvalidSpanPositionException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Passes no message to the base, so the text reported under DefaultMessage comes only from
        /// the flag selection in Message.
        /// </summary>
        public InvalidSpanPositionException(bool spanStartFailed, bool spanEndFailed)
        {
            this.spanStartFailed = spanStartFailed;
            this.spanEndFailed = spanEndFailed;
        }

        /// <summary>
        /// Picks the text from the two flags. Both set or neither set gives the general span
        /// message, only the start flag gives the start text, and only the end flag gives the end
        /// text. Instances built by the message constructors keep both flags false, so with
        /// DefaultMessage they also get the general text. Without DefaultMessage, base.Message is
        /// returned unchanged whatever the flags hold.
        /// </summary>
        public override string Message => DefaultMessage
            ? spanStartFailed && spanEndFailed
                ? Properties.Resources.InvalidSpanPositionExceptionMessage
                : spanStartFailed
                    ? Properties.Resources.InvalidSpanPositionExceptionMessageStart
                    : spanEndFailed
                        ? Properties.Resources.InvalidSpanPositionExceptionMessageEnd
                        : Properties.Resources.InvalidSpanPositionExceptionMessage
            : base.Message;
    }

    /// <summary>
    /// Exception type for Ralvono solver related exception.
    /// </summary>
    [Serializable]
    public class RalvonoNotHermitianMatrixException : RalvonoSolverException
    {
        /// <summary>
        /// Derives from RalvonoSolverException rather than directly from UnableToMeasureException, so
        /// handlers that catch RalvonoSolverException also receive it.
        /// </summary>
        public RalvonoNotHermitianMatrixException() { }
        public RalvonoNotHermitianMatrixException(string message) : base(message) { }
        public RalvonoNotHermitianMatrixException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.RalvonoNotHermitianMatrixExceptionMessage : base.Message;

    }

    /// <summary>
    /// Exception type for Ralvono solver related exception.
    /// </summary>
    [Serializable]
    public class RalvonoNullDiagonalElementException : RalvonoSolverException
    {
        public RalvonoNullDiagonalElementException() { }
        public RalvonoNullDiagonalElementException(string message) : base(message) { }
        public RalvonoNullDiagonalElementException(string message, Exception inner) : base(message, inner) { }

        public override string Message => DefaultMessage ? Properties.Resources.RalvonoNullDiagonalElementExceptionMessage : base.Message;

    }
}
