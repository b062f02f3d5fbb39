using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing.Properties;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The exception that is thrown when a fiber optic test link loopback could not be properly analyzed
    /// </summary>
    [Serializable]
    public class LoopbackAnalysisException : UnableToMeasureException
    {
        /// <summary>
        /// Stores the length value.
        /// </summary>
        private readonly double loopLength;
        /// <summary>
        /// Serialized along with the loop length, but Message never reads it.
        /// </summary>
        private readonly double linkLength;

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new LoopbackAnalysisException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new LoopbackAnalysisException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        protected LoopbackAnalysisException(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Both reads share one try block. If loopLength is missing, linkLength is not read
            // either, and both stay 0.
            try
            {
                loopLength = info.GetDouble("loopLength");
                linkLength = info.GetDouble("linkLength");
            }
            catch (SerializationException)
            {
                // Missing values are left at their defaults.
            }
        }

        /// <summary>
        /// Adds the loopLength to the SerializationInfo based on the present time.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new LoopbackAnalysisException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new LoopbackAnalysisException.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);

            // These keys must match the strings read in the serialization constructor.
            info.AddValue("loopLength", loopLength);
            info.AddValue("linkLength", linkLength);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information required to serialize the new LoopbackAnalysisException.</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream associated with the new LoopbackAnalysisException.</param>
        protected LoopbackAnalysisException(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class.
        /// </summary>
        public LoopbackAnalysisException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class with a specific message that describes the current exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public LoopbackAnalysisException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class with a specific message and an inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public LoopbackAnalysisException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackAnalysisException"/> class with the calculated
        /// loop length and link length.
        /// </summary>
        /// <param name="loopLength">The calculated length value.</param>
        /// <param name="linkLength">The calculated length value.</param>
        public LoopbackAnalysisException(double loopLength, double linkLength)
        {
            // Passing double.NaN as loopLength gives the identification-failed message. Any other
            // number gives the longer-loop text.
            this.linkLength = linkLength;
            this.loopLength = loopLength;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Length of the link spliced together with a reflectance end and a start connector.
        /// </summary>
        [Unit(Unit.m)]
        public double LoopLength
        {
            get
            {
                return loopLength;
            }
        }

        /// <summary>
        /// Length of the link without start and end connectors.
        /// </summary>
        [Unit(Unit.m)]
        public double LinkLength
        {
            get { return linkLength; }
        }

        /// <summary>
        /// Gets the error message of the exception.
        /// </summary>
        /// <remarks>Base in available data a custom message is created or the message of the base class is returned.</remarks>
        public override string Message
        {
            get
            {
                // When DefaultMessage is false, the base text is used unchanged, whatever the
                // lengths are.
                if (DefaultMessage)
                {
                    // NaN is the only value that selects the identification-failed text. Any other
                    // value gives the longer-loop text. That includes the 0 left by the
                    // parameterless and message constructors, or by a stream without the key.
                    // Neither length is formatted into the message.
                    if (!Double.IsNaN(loopLength))
                        return Resources.LoopbackAnalysisExceptionMessageLoopLengthLonger;

                    // Loop reflective end - not found
                    return Resources.LoopbackAnalysisExceptionMessageLoopIdentificationFailed;
                }

                return base.Message;
            }
        }

        #endregion
    }
}
