/*
 * Declares an exception type that adds no data beyond Exception's message and optional inner
 * exception.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{

    public class IlluminationTooSkew : Exception
    {
        public IlluminationTooSkew() { }
        public IlluminationTooSkew(string message) : base(message) { }
        /// <summary>
        /// Keeps the original exception as InnerException when it is wrapped.
        /// </summary>
        public IlluminationTooSkew(string message, Exception inner) : base(message, inner) { }
    }

}
