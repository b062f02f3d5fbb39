#region Usings

using System;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the event that allows to know if source mode is allowed.
    /// </summary>
    [Serializable]
    public class SourceModeAllowedEventArgs : EventArgs
    {
        /// <summary>
        /// Tells handlers whether source mode may be used.
        /// </summary>
        private bool allowed;

        /// <summary>
        /// Initializes a new instance of the SourceModeAllowedEventArgs class.
        /// </summary>
        public SourceModeAllowedEventArgs(bool allowed)
        {
            this.allowed = allowed;
        }

        /// <summary>
        /// Gets the source mode is allowed state.
        /// </summary>
        public bool Allowed
        {
            get { return this.allowed; }
        }
    }
}
