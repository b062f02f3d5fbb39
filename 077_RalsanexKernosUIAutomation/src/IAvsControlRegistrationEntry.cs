using System;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represent an object that can be registered to the AutoViewShell
    /// </summary>
    public interface IAvsControlRegistrationEntry
    {
        /// <summary>
        /// Register the controls linked to an IAVSControlRegistration instance
        /// </summary>
        void Register(IAvsControlRegistration registration);

        /// <summary>
        /// Unregister the controls linked to an IAvsControlRegistration instance
        /// </summary>
        void Unregister(IAvsControlRegistration registration);

        /// <summary>
        /// Gets or sets the registration name
        /// </summary>
        string AvsRegistrationName
        {
            // The name under which this object's controls are registered.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value that indicate wether the object is excluded from the autoviewshell registration
        /// </summary>
        bool AvsExcluded
        {
            get;
            // When true, the object is meant to be left out of registration.
            set;
        }

        /// <summary>
        /// Gets a Boolean value that indicate if the object is registered
        /// </summary>
        bool Connected
        {
            // True between Register and Unregister.
            get;
        }

        /// <summary>
        /// Occurs when a disconnection is requested
        /// </summary>
        event EventHandler Disconnected;
    }
}
