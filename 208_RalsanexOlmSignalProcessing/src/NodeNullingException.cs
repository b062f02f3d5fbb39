using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing.Properties;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when problems are detected before or during autonulling.
    /// </summary>
    [Serializable]
    public class NodeNullingException : NodeBaselineException
    {
        /// <summary>
        /// Left at new DateTime() unless the date constructor sets it. Message counts any other
        /// value as present, so a real date equal to DateTime.MinValue would read as unset.
        /// </summary>
        private DateTime nullingDate;
        private DateTime measureDate;

        /// <summary>
        /// Zero on both means unset. Message reports the outdated case only when at least one span
        /// is non-zero.
        /// </summary>
        private TimeSpan currentTimeSpan;
        private TimeSpan maximumTimeSpan;

        /// <summary>
        /// Null unless the element constructor sets it. Message puts this element's ID into the
        /// text.
        /// </summary>
        private LinkElement significantlyDecreasedElement;

        /// <summary>
        /// GetObjectData does not write the reference HRD and the serialization constructor does
        /// not read it back. After deserialization it is null, so Message cannot take the
        /// no-anchored-reference branch.
        /// </summary>
        private Hrd hrd;

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new NodeBaselineException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new NodeBaselineException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        protected NodeNullingException(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // All five reads share one try block. The first missing key throws, and every field
            // read after it stays at its default even if its own key is present. New keys belong
            // at the end so that older streams still restore the fields before them.
            try
            {
                // These key strings must match the ones written in GetObjectData exactly.
                nullingDate = info.GetDateTime("nullingDate");
                measureDate = info.GetDateTime("measureDate");
                currentTimeSpan = (TimeSpan)info.GetValue("currentTimeSpan", typeof(TimeSpan));
                maximumTimeSpan = (TimeSpan)info.GetValue("maximumTimeSpan", typeof(TimeSpan));
                significantlyDecreasedElement = (LinkElement)info.GetValue("significantlyDecreasedElement", typeof(LinkElement));
            }
            catch (SerializationException)
            {
                // Missing values are left at their defaults.
            }
        }

        /// <summary>
        /// Adds nulling dates or time spans to the SerializationInfo based on the present values.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new NodeBaselineException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new NodeBaselineException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Parameter null check is performed in this method")]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The base state goes in first, so the base serialization constructor finds it. The
            // keys below must not clash with names the base uses.
            base.GetObjectData(info, context);

            info.AddValue("nullingDate", nullingDate);
            info.AddValue("measureDate", measureDate);

            info.AddValue("currentTimeSpan", currentTimeSpan);
            info.AddValue("maximumTimeSpan", maximumTimeSpan);

            // This value is stored as an object, so LinkElement has to be serializable. A null
            // element is stored as null and read back as null.
            info.AddValue("significantlyDecreasedElement", significantlyDecreasedElement);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new NodeBaselineException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new NodeBaselineException.</param>
        protected NodeNullingException(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        #endregion

        /// <summary>
        /// Gets the date at which the last nulling process was started. Can be used together with <see cref="MeasureDate"/>.
        /// </summary>
        public DateTime NullingDate
        {
            get { return nullingDate; }
        }

        /// <summary>
        /// Gets the date at which the last measurement was done. Can be used together with <see cref="NullingDate"/>.
        /// </summary>
        public DateTime MeasureDate
        {
            get { return measureDate; }
        }

        /// <summary>
        /// Gets the time that has passed since the last nulling process was done. Can be used together with <see cref="MaximumTimeSpan"/>.
        /// </summary>
        public TimeSpan CurrentTimeSpan
        {
            get { return currentTimeSpan; }
        }

        /// <summary>
        /// Gets the maximum time span in between two nulling processes. Can be used together with <see cref="CurrentTimeSpan"/>.
        /// </summary>
        public TimeSpan MaximumTimeSpan
        {
            get { return maximumTimeSpan; }
        }

        /// <summary>
        /// Gets the significantly decreased reflection element. Can be used together with <see cref="NodeBaselineException.DegradationThreshold"/>.
        /// </summary>
        public LinkElement SignificantlyDecreasedElement
        {
            get { return significantlyDecreasedElement; }
        }

        /// <summary>
        /// Gets the reference HRD (e.g. anchored).
        /// </summary>
        public Hrd Hrd
        {
            get { return hrd; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class.
        /// </summary>
        public NodeNullingException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with a specific message that describes the current exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NodeNullingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with a specific message and an inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public NodeNullingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class that it's definitions should not be null.
        /// </summary>
        /// <param name="shouldNotBeNull">The definitions that should not be null.</param>     
        public NodeNullingException(bool shouldNotBeNull)
            : base(shouldNotBeNull)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeBaselineException"/> class with the configuration wavelength and the target wavelength.
        /// </summary>
        /// <param name="configWavelength">The wavelength at which the instrument takes a baseline.</param>
        /// <param name="targetWavelength">The wavelength at which the instrument should take a baseline.</param>
        public NodeNullingException(double configWavelength, double targetWavelength)
            : base(configWavelength, targetWavelength)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeBaselineException"/> class with the missing traces.
        /// </summary>
        /// <param name="requiredTraces">The traces that are required to be available.</param>
        public NodeNullingException(string[] requiredTraces)
            : base(requiredTraces)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with the last nulling date and measurement date.
        /// </summary>
        /// <param name="nullingDate">The date of the last nulling.</param>
        /// <param name="measureDate">The date of the last measurement.</param>
        public NodeNullingException(DateTime nullingDate, DateTime measureDate)
        {
            // If either date differs from new DateTime(), Message picks the negative-time-span
            // text. Passing two default dates leaves the generic text.
            this.nullingDate = nullingDate;
            this.measureDate = measureDate;

            AddMessageKey(this, "nullingDate");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with the current time and the maximum time in between.
        /// </summary>
        /// <remarks>Both numbers should be postive.</remarks>
        /// <param name="currentTimeSpan">The time span between the present time and the last nulling process.</param>
        /// <param name="maximumTimeSpan">The maximum time span in between two nulling processes.</param>
        public NodeNullingException(TimeSpan currentTimeSpan, TimeSpan maximumTimeSpan)
        {
            // Two zero spans look the same as unset, so Message then falls back to the generic
            // text.
            this.currentTimeSpan = currentTimeSpan;
            this.maximumTimeSpan = maximumTimeSpan;

            AddMessageKey(this, "currentTimeSpan");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with the significantly decreased element.
        /// </summary>
        /// <param name="significantlyDecreasedElement">The reflection event that have decreased significantly.</param>
        public NodeNullingException(LinkElement significantlyDecreasedElement)
        {
            // A null element leaves Message on the generic text.
            this.significantlyDecreasedElement = significantlyDecreasedElement;

            AddMessageKey(this, "significantlyDecreasedElement");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeNullingException"/> class with a reference Hrd (e.g. anchored).
        /// </summary>
        /// <param name="hrd">The Hrd used as a reference (e.g. anchored).</param>
        public NodeNullingException(Hrd hrd)
        {
            // Only a non-null hrd selects the no-anchored-reference text in Message.
            this.hrd = hrd;

            AddMessageKey(this, "noHrdAnchored");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the error message of the exception.
        /// </summary>
        /// <remarks>Base in available data a custom message is created or the message of the base class is returned.</remarks>
        public override string Message
        {
            get
            {
                // The checks run in a fixed order and the first match wins. Base-class state (null
                // flag, wavelengths, traces) beats the fields of this class, and dates beat time
                // spans, the element and the HRD. Each constructor sets only one group, so
                // normally just one branch applies.
                if (DefaultMessage)
                {
                    // NOTE: Keep in synch with documentation
                    if (ShouldNotBeNull)
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionNull);

                    // A non-zero value in either wavelength selects this text. Both values are
                    // scaled by 1e9 for display, so 1.31e-6 is shown as 1310.
                    if (ConfigWavelength != 0 || TargetWavelength != 0)
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionWavelength, ConfigWavelength * 1e9, TargetWavelength * 1e9);

                    // A non-null array selects this text even when it is empty. The trace names
                    // are not put into the message.
                    if (this.RequiredTraces != null)
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionMissingTraces);

                    if (!nullingDate.Equals(new DateTime()) || !measureDate.Equals(new DateTime()))
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionNegativeTimeSpan);

                    if (currentTimeSpan != new TimeSpan() || maximumTimeSpan != new TimeSpan())
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionOutdated);

                    if (significantlyDecreasedElement != null)
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionRefl, significantlyDecreasedElement.ID);

                    if (hrd != null)
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeNullingExceptionNoAnchoredRd);

                    // Reached when none of the groups above is set.
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NodeBaselineException);
                }

                return base.Message;
            }
        }

        #endregion
    }
}
