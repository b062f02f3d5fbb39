using System;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Thrown by the trace manager when the analysis could not set the spans where it was asked; tells which span failed.
    /// </summary>
    [Serializable]
    public class SetSpansFailedException : Exception
    {
        public SetSpansFailedException(EventAnalysis.SetSpansFailResult setSpansFailResult)
            : base(setSpansFailResult.ToString())
        {
            this.SetSpansFailResult = setSpansFailResult;
        }

        public EventAnalysis.SetSpansFailResult SetSpansFailResult { get; private set; }
    }
}
