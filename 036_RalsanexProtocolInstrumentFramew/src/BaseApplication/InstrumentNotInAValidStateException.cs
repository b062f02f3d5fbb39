/*
 * Signals that the instrument is not in a valid state. It derives from NonFatalBaseException, and
 * each constructor only forwards to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class InstrumentNotInAValidStateException : NonFatalBaseException
    {
        public InstrumentNotInAValidStateException()
            : base()
        {
        }

        public InstrumentNotInAValidStateException(string message)
            : base(message)
        {
        }

        public InstrumentNotInAValidStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception from serialized data. It goes with the
        /// [Serializable] attribute.
        /// </summary>
        protected InstrumentNotInAValidStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
