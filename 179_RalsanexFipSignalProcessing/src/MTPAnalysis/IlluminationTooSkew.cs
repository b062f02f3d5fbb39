/*
 * Declares an exception type with no fields of its own; each of its three constructors just passes
 * its arguments to the base Exception.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    public class IlluminationTooSkew : Exception
    {
        public IlluminationTooSkew() { }
        public IlluminationTooSkew(String message) : base(message)  { }
        public IlluminationTooSkew(String message, Exception inner) : base(message, inner) { }
    }
}
