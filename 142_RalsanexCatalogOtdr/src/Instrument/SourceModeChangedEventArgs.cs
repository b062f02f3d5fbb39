#region Usings

using System;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the event that allows to know if source mode is enabled.
    /// </summary>
    [Serializable]
    public class SourceModeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Tells handlers whether source mode is on or off.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Initializes a new instance of the SourceModeChangedEventArgs class.
        /// </summary>
        public SourceModeChangedEventArgs(bool enabled)
        {
            this.enabled = enabled;
        }

        /// <summary>
        /// Gets the source mode is enabled state.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
        }
    }
}
