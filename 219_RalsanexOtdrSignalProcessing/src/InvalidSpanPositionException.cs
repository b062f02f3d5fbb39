using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when a modified event would put a span where it cannot stand: its span start after the span end.
    /// </summary>
    [Serializable]
    public class InvalidSpanPositionException : Exception
    {
        public InvalidSpanPositionException()
            : base("The span start must stand before the span end.")
        {
        }
    }
}
