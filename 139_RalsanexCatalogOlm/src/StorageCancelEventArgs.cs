using System.ComponentModel;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Provides data for the Storing event.
    /// </summary>
    public class StorageCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StorageCancelEventArgs class.
        /// </summary>
        public StorageCancelEventArgs(OlmData olmData)
            : base(false)
        {
            OlmData = olmData;
        }

        public OlmData OlmData { get; internal set; }
    }
}
