namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;

    /// <summary>
    /// Provides methods to inspect and activate configuration options.
    /// Option is defined as a new property in the CSoftwareOptions configuration element.
    /// This section can be used to hold any custom data which can be correlated to
    /// specific installation shipped with an activation key.
    /// </summary>
    public interface IOptionManager
    {
        /// <summary>
        /// Occurs when an activation key has been processed in an 
        /// attempt to activate options.
        /// </summary>
        event EventHandler<OptionsChangedEventArgs> OptionsChanged;

        /// <summary>
        /// Gets options from configuration of an application identified by the specified serial number.
        /// </summary>
        /// <param name="serialNumber">Gets options from configuration
        /// of an application identified by the specified serial number.</param>
        /// <returns>Specified serial number related option details in OptionInformation[] format.</returns>
        OptionInformation[] GetOptions(string serialNumber);

        /// <summary>
        /// Applies options listed in the specified activation key.
        /// <para>Processes an activation key in an attempt to activate any options it may be
        /// carrying.</para>
        /// </summary>
        /// <param name="key">The activation key to be processed.</param>
        void ApplyOptionKey(byte[] key);

        /// <summary>
        /// Invalidates and updates the cache of configuration details.
        /// Use this method in configuration editors to ensure
        /// no stale cached data will be used.
        /// </summary>
        void RefreshCache();
    }
}
