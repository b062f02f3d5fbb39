using System;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Provides data for the Saved event.
    /// </summary>
    public class StorageEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StorageEventArgs class.
        /// </summary>
        public StorageEventArgs(string location)
        {
            Location = location;
        }

        public string Location { get; private set; }
    }
}
