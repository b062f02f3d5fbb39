namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Represents a Geolocation-associated error.
    /// </summary>
    public enum GeoLocationError
    {
        /// <summary>
        /// No errors were encountered while retrieving Geolocation data.
        /// </summary>
        NoError,
        /// <summary>
        /// Geolocation services are not supported by this device.
        /// </summary>
        NotSupported,
        /// <summary>
        /// Geolocation has not yet been activated on the device.
        /// </summary>
        NotActivated,
        /// <summary>
        /// Permission to access the device's Geolocation services has not been granted by the user.
        /// </summary>
        PermissionDenied,
        /// <summary>
        /// An unknown error occurred while retrieving Geolocation data.
        /// </summary>
        UnknownError
    }
}
