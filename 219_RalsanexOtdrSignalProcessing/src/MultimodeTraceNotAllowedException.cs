using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Thrown when an analysis that holds only for single mode fiber is given a multimode trace.
    /// </summary>
    [Serializable]
    public class MultimodeTraceNotAllowedException : Exception
    {
        public MultimodeTraceNotAllowedException()
            : base("A multimode trace is not allowed for this analysis.")
        {
        }
    }
}
