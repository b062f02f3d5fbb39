using System;

namespace Ralsanex.Catalog.Olm
{
    public class AcqCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether this instance is aborted.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Initializes a new instance of the AcqCompletedEventArgs class.
        /// </summary>
        public AcqCompletedEventArgs(bool aborted)
        {
            Aborted = aborted;
        }
    }
}
