namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;

    /// <summary>
    /// Represents the state of an option.
    /// </summary>
    [Serializable]
    public enum ExpiringOptionState : byte
    {
        /// <summary>
        /// The option is in an undefined state.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Option is not available to be viewed.
        /// </summary>
        NotAvailable = 1,

        /// <summary>
        /// Option is enabled.
        /// </summary>
        Enabled = 2,

        /// <summary>
        /// Option has expired.
        /// </summary>
        Expired = 3,

        /// <summary>
        /// System date/time is being altered.
        /// </summary>
        AlteredSystemDateTime = 4,

        /// <summary>
        /// Option has not started.
        /// </summary>
        NotStarted = 5
    }
}
