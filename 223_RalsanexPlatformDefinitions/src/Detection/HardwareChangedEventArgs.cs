using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Event argument used with a hardware change event.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This object's purpose is to contain event arguments")]
    public class HardwareChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The index of the changed hardware configuration.
        /// </summary>
        public int ConfigurationIndex;

        /// <summary>
        /// Default constructor.  The configuration index is set to 0
        /// </summary>
        public HardwareChangedEventArgs()
        {
            ConfigurationIndex = 0;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public HardwareChangedEventArgs(int configurationIndex)
        {
            // The value is stored without range checking; the no-argument constructor uses index
            // 0.
            ConfigurationIndex = configurationIndex;
        }
    }
}
