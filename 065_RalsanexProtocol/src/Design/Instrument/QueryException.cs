/*
 * Exception raised for failed queries; each constructor passes its message to the base Exception,
 * and the second also passes an inner cause.
 */
using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class QueryException : Exception
    {
        public QueryException(String source, String message) : base(message)
        {
        }

        public QueryException(String source, String message, Exception cause) 
        : base(message, cause)
        {
        }
    }
}
