using System;
using Ralsanex.Otdr.SignalProcessing.Properties;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when an analysis needs the span end event of a trace and there is none.
    /// </summary>
    [Serializable]
    public class NoSpanEndEventException : Exception
    {
        public NoSpanEndEventException()
            : base(Resources.NoSpanEndEventExceptionMessage)
        {
        }
    }
}
