using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// An event cannot be inserted or moved where another event of the table stands.
    /// </summary>
    [Serializable]
    public class OverlappingPhysicalEventsException : Exception
    {
        public OverlappingPhysicalEventsException()
            : base("Another event stands at this position.")
        {
        }
    }
}
