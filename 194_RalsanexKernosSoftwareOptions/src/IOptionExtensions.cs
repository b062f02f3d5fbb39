namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;

    /// <summary>
    /// Provides methods to extend the option activation and expiry functionality.
    /// These methods are reserved for use by software components which
    /// are verified to work with the option activation and expiry mechanism.
    /// </summary>
    /// <remarks>Applications must use the methods in 
    /// <see cref="Ralsanex.Kernos.SoftwareOptions.CSeOptionManager"/> class.
    /// </remarks>
    public interface IOptionExtensions
    {
        /// <summary>
        /// Gets the ephemeral activation key.
        /// </summary>
        /// <returns>The ephemeral activation key in byte[] format</returns>
        byte[] GetEphemeralKey();

        /// <summary>
        /// Gets the date of the last system run or 
        /// current date of the system at the time when a user logged in after a period of inactivity.
        /// </summary>
        /// <returns>The track date of the last system run in datetime format.</returns>
        DateTime GetTrackDate();

        /// <summary>
        /// Sets the date of the last system run in ephimeral keyfile.
        /// </summary>
        /// <param name="key">The activation key in byte[] format.</param>
        void SetTrackDate(byte[] key);

        /// <summary>
        /// Determines whether the expiry functionality is supported for the specified 
        /// serial number.
        /// </summary>
        /// <remarks>
        /// If the expiry functionality is supported for the application identified 
        /// by the specified serial number, the configuration options which make use of 
        /// the expiry mechanism should become the responsibility of the 
        /// option manager.
        /// </remarks>
        /// <param name="serialNumber">Identifies an application.</param>
        /// <returns>true is the expiry functionality is supported for 
        /// the application identified by the specified serial number.</returns>
        bool IsOptionExpirySupported(string serialNumber);
    }
}
