using Ralsanex.Common.Models;

namespace Ralsanex.Opm.Settings
{
    /// <summary>
    /// These are plain auto-properties, not Get/Set backed, so changing them raises no
    /// property-change notification.
    /// </summary>
    public class ModuleSettings : BindableObject
    {
        /// <summary>
        /// Gets or sets the setting whether the beep sound is enabled.
        /// </summary>
        public bool BeepIsEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets the setting whether to use Continous Upsteam signal mode (true) or Pulse mode (false).
        /// </summary>
        public bool UpstreamSignalIsCw { get; set; }

        /// <summary>
        /// Gets or sets the auto shutoff delay in minutes.
        /// </summary>
        public byte AutoShutoffDelay { get; set; }
    }
}
