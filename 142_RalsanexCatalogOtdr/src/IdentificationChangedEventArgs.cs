using System;
using Ralsanex.Catalog.Optical.Model;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Arguments of the IdentificationChanged event
    /// </summary>
    [CLSCompliant(false)]
    public class IdentificationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applyMode">Apply mode</param>
        public IdentificationChangedEventArgs(Ralsanex.Catalog.Optical.Model.TestConfiguration.ApplyMode applyMode)
        {            
            // The setter is private, so the mode is fixed for the life of the arguments.
            this.ApplyMode = applyMode;            
        }
                
        /// <summary>
        /// Gets apply mode
        /// </summary>
        [CLSCompliant(false)]
        public Ralsanex.Catalog.Optical.Model.TestConfiguration.ApplyMode ApplyMode { get; private set; }
    }    
}
