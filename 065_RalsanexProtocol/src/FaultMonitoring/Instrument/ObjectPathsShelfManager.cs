using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.FaultMonitoring.Instrument
{
    /// <summary>
    /// Object path constants for the shelf manager configuration.
    /// </summary>
    public class ObjectPathsShelfManager
    {
        /// <summary>
        /// Specifies the path where the shelfManager configuration is located
        /// </summary>
        public const string ShelfManager = "ShelfManager";
    }
}
