using System;
using System.Globalization;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// This exception is used when a measurement was not possible because the required raw data was missing.
    /// </summary>
    [Serializable]
    public class MissingRawDataException : UnableToMeasureException
    {
        /// <summary>
        /// Create a new instance of a <see cref="MissingRawDataException"/>.
        /// </summary>
        public MissingRawDataException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MissingRawDataException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public MissingRawDataException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MissingRawDataException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public MissingRawDataException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public override string Message => DefaultMessage ? Properties.Resources.MissingRawDataExceptionMessage : base.Message;
    }

    /// <summary>
    /// This exception is used when a monomode measurement can not be done since the measured fiber
    /// is multimode.
    /// </summary>
    [Serializable]
    public class MonomodeWithMultimodeNotAllowedException : UnableToMeasureException
    {
        /// <summary>
        /// Create a new instance of a <see cref="MonomodeWithMultimodeNotAllowedException"/>.
        /// </summary>
        public MonomodeWithMultimodeNotAllowedException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MonomodeWithMultimodeNotAllowedException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public MonomodeWithMultimodeNotAllowedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MonomodeWithMultimodeNotAllowedException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public MonomodeWithMultimodeNotAllowedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public override string Message => DefaultMessage ? Properties.Resources.MonomodeWithMultimodeNotAllowedExceptionMessage : base.Message;
    }

    /// <summary>
    /// This exception is used when a measurement can not be done since the measured fiber
    /// is multimode and the measuring is done at the multimode wavelength.
    /// </summary>
    [Serializable]
    public class MultimodeTraceNotAllowedException : UnableToMeasureException
    {
        /// <summary>
        /// Create a new instance of a <see cref="MultimodeTraceNotAllowedException"/>.
        /// </summary>
        public MultimodeTraceNotAllowedException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MultimodeTraceNotAllowedException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public MultimodeTraceNotAllowedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="MultimodeTraceNotAllowedException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public MultimodeTraceNotAllowedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public override string Message => DefaultMessage ? Properties.Resources.MultimodeTraceNotAllowedExceptionMessage : base.Message;
    }

    /// <summary>
    /// This exception is used when a measurement was not possible due to a missing SpanEndEvent.
    /// </summary>
    [Serializable]
    public class NoSpanEndEventException : UnableToMeasureException
    {
        /// <summary>
        /// Create a new instance of a <see cref="NoSpanEndEventException"/>.
        /// </summary>
        public NoSpanEndEventException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NoSpanEndEventException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public NoSpanEndEventException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NoSpanEndEventException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public NoSpanEndEventException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <inheritdoc/>
        public override string Message => DefaultMessage ? Properties.Resources.NoSpanEndEventExceptionMessage : base.Message;
    }

    /// <summary>
    /// This exception is used when a measurement an exponential model fit was not possible because
    /// there were not enough points available in the measurement.
    /// </summary>
    [Serializable]
    public class NotEnoughPointsForModelFitException : UnableToMeasureException
    {
        /// <summary>
        /// These stay zero when the parameterless or message constructors are used. Message treats
        /// a zero numberOfPointsNeeded as "no counts known".
        /// </summary>
        private readonly int numberOfPoints;
        private readonly int numberOfPointsNeeded;
        private readonly bool saturated,
            opticalPowerTooLow;

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughPointsForModelFitException"/>.
        /// </summary>
        public NotEnoughPointsForModelFitException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughPointsForModelFitException"/>.
        /// </summary>
        /// <param name="numberOfPoints">The number of points available for the model fit.</param>
        /// <param name="numberOfPointsNeeded">The number of points that is required for the model fit.</param>
        public NotEnoughPointsForModelFitException(int numberOfPoints, int numberOfPointsNeeded) : this()
        {
            // Both flags stay false here, so Message falls through to the plain point-count text
            // unless numberOfPointsNeeded is zero.
            this.numberOfPoints = numberOfPoints;
            this.numberOfPointsNeeded = numberOfPointsNeeded;
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughPointsForModelFitException"/>.
        /// </summary>
        /// <param name="numberOfPoints">The number of points available for the model fit.</param>
        /// <param name="numberOfPointsNeeded">The number of points that is required for the model fit.</param>
        /// <param name="saturated">True if the measurement was saturated.</param>
        /// <param name="opticalPowerTooLow">True if the measurement had a low power to noise.</param>
        public NotEnoughPointsForModelFitException(int numberOfPoints, int numberOfPointsNeeded, bool saturated,
            bool opticalPowerTooLow)
        {
            // Unlike the two-count constructor, this one also records why the points were lost,
            // which selects the saturation or low-power message texts.
            this.numberOfPoints = numberOfPoints;
            this.numberOfPointsNeeded = numberOfPointsNeeded;
            this.saturated = saturated;
            this.opticalPowerTooLow = opticalPowerTooLow;
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughPointsForModelFitException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public NotEnoughPointsForModelFitException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughPointsForModelFitException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public NotEnoughPointsForModelFitException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The number of points available for the model fit.
        /// </summary>
        public int NumberOfPoints => numberOfPoints;

        /// <summary>
        /// The number of points that is required for the model fit.
        /// </summary>
        public int NumberOfPointsNeeded => numberOfPointsNeeded;

        /// <summary>
        /// True if the measurement was saturated.
        /// </summary>
        public bool Saturated => saturated;

        /// <summary>
        /// True if the measurement had a low power to noise.
        /// </summary>
        public bool OpticalPowerTooLow => opticalPowerTooLow;

        /// <inheritdoc/>
        public override string Message
        {
            // The text is built on every read, so the numbers are formatted with the culture
            // current at read time, not at throw time.
            get
            {
                // Only when DefaultMessage is set are the resource texts used; otherwise
                // base.Message is returned unchanged.
                if (!DefaultMessage)
                {
                    return base.Message;
                }

                // A zero requirement means no counts were given, as with the parameterless
                // constructor. The generic text is used and the saturated and low-power flags are
                // ignored, even if the four-argument constructor set them.
                if (numberOfPointsNeeded == 0)
                {
                    return Properties.Resources.NotEnoughPointsForModelFitExceptionMessage;
                }

                // The combined case must be tested before the single flags. Otherwise the
                // saturated branch would catch it and the low-power cause would be dropped from
                // the message.
                if (saturated && opticalPowerTooLow)
                {
                    // Each formatted resource text gets numberOfPoints as argument 0 and
                    // numberOfPointsNeeded as argument 1. For example, 3 points found and 5 needed
                    // fill {0} with 3 and {1} with 5, so swapping the arguments swaps the numbers
                    // shown.
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughPointsForModelFitExceptionMessageSaturatedOpticalPowerTooLow,
                        numberOfPoints, numberOfPointsNeeded);
                }

                if (saturated)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughPointsForModelFitExceptionMessageSaturated, numberOfPoints,
                        numberOfPointsNeeded);
                }

                if (opticalPowerTooLow)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughPointsForModelFitExceptionMessageOpticalPowerTooLow,
                        numberOfPoints, numberOfPointsNeeded);
                }

                // Neither flag is set here, so only the counts are reported.
                return string.Format(CultureInfo.CurrentCulture,
                    Properties.Resources.NotEnoughPointsForModelFitExceptionMessageNumberOfPoints, numberOfPoints,
                    numberOfPointsNeeded);
            }
        }
    }

    /// <summary>
    /// This exception is used when a measurement was not possible because there were not enough seemingly validate SOP-points collected.
    /// </summary>
    [Serializable]
    public class NotEnoughValidSopException : UnableToMeasureException
    {
        /// <summary>
        /// Both flags stay false for the parameterless and message constructors, so Message then
        /// returns the plain text.
        /// </summary>
        private readonly bool saturated,
            opticalPowerTooLow;

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughValidSopException"/>.
        /// </summary>
        public NotEnoughValidSopException()
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughValidSopException"/>.
        /// </summary>
        /// <param name="saturated">True if the measurement was saturated.</param>
        /// <param name="opticalPowerTooLow">True if the measurement had a low power to noise.</param>
        public NotEnoughValidSopException(bool saturated, bool opticalPowerTooLow)
        {
            this.saturated = saturated;
            this.opticalPowerTooLow = opticalPowerTooLow;
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughValidSopException"/> with a custom message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public NotEnoughValidSopException(string message) : base(message)
        {
        }

        /// <summary>
        /// Create a new instance of a <see cref="NotEnoughValidSopException"/> with a custom message and exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The original exception causing the problem.</param>
        public NotEnoughValidSopException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// True if the measurement was saturated.
        /// </summary>
        public bool Saturated => saturated;

        /// <summary>
        /// True if the measurement had a low power to noise.
        /// </summary>
        public bool OpticalPowerTooLow => opticalPowerTooLow;

        /// <inheritdoc/>
        public override string Message
        {
            get
            {
                // Only when DefaultMessage is set are the resource texts used; otherwise
                // base.Message is returned unchanged.
                if (!DefaultMessage)
                {
                    return base.Message;
                }

                // The combined case must be tested before the single flags, or the saturated
                // branch would hide the low-power cause.
                if (saturated && opticalPowerTooLow)
                {
                    // No format arguments are passed, so these resource texts must not contain
                    // placeholders such as {0}, which would make string.Format throw a
                    // FormatException. Doubled braces in them collapse to single ones.
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughValidSopExceptionMessageSaturatedOpticalPowerTooLow);
                }

                if (saturated)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughValidSopExceptionMessageSaturated);
                }

                if (opticalPowerTooLow)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.NotEnoughValidSopExceptionMessageOpticalPowerTooLow);
                }

                return string.Format(CultureInfo.CurrentCulture,
                    Properties.Resources.NotEnoughValidSopExceptionMessage);
            }
        }
    }
}
