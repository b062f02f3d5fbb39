using System;

namespace Ralsanex.Catalog.Olm
{
    public class IncompatibleConfigurationEventArgs : EventArgs
    {
        public IncompatibleConfigurationEventArgs(string fileName, bool isMeasurementType, OlmMessage incompatibilityReason)
        {
            FileName = fileName;
            IsMeasurementType = isMeasurementType;
            IncompatibilityReason = incompatibilityReason;
        }

        /// <summary>
        ///     Gets the name of the file.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether this instance is measurement type.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is measurement type; otherwise, <c>false</c>.
        /// </value>
        public bool IsMeasurementType { get; private set; }

        /// <summary>
        ///     Gets the incompatibility reason.
        /// </summary>
        public OlmMessage IncompatibilityReason { get; private set; }
    }
}
