#region Usings

using System;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the first connector check event.
    /// </summary>
    [Serializable]
    public class FirstConnectorCheckEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Inherits Cancel from CancelEventArgs; Failed is always the inverse of Passed.
        /// </summary>
        private bool passed;

        /// <summary>
        /// Initializes a new instance of the FirstConnectorCheckEventArgs class.
        /// </summary>
        public FirstConnectorCheckEventArgs(bool passed)
        {
            this.passed=passed;
        }

        /// <summary>
        /// Returns true if first connector check has passed.
        /// </summary>
        public bool Passed
        {
            get
            {
                return this.passed;
            }
        }
        /// <summary>
        /// Returns true if connector check has failed.
        /// </summary>
        public bool Failed
        {
            get
            {
                return !this.passed;
            }
        }
    }
}
