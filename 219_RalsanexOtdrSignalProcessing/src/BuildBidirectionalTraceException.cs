using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Some wavelengths of two one-way files could not be made into bidirectional traces; BuiltTraces holds those
    /// that could.
    /// </summary>
    [Serializable]
    public class BuildBidirectionalTraceException : Exception
    {
        private readonly BidirectionalTraceCollection builtTraces = new BidirectionalTraceCollection();

        public BuildBidirectionalTraceException(string message, System.Collections.Generic.IEnumerable<BidirectionalTrace> builtTraces, Exception innerException)
            : base(message, innerException)
        {
            if (builtTraces != null)
            {
                foreach (BidirectionalTrace trace in builtTraces)
                {
                    this.builtTraces.Add(trace);
                }
            }
        }

        public BidirectionalTraceCollection BuiltTraces
        {
            get { return this.builtTraces; }
        }
    }
}
