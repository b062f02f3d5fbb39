namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// <see cref="IPowerStatusReader"/> concrete implementation.
    /// </summary>
    public sealed class SystemPowerStatusReader : IPowerStatusReader
    {
        /// <summary>
        /// Retrieves the power status of the system. The status indicates the percentage of battery charge remaining, if the battery is being charged, if the system has AC power, and how long the system has been running on battery power.
        /// </summary>
        /// <param name="pstatus"><see cref="SYSTEM_POWER_STATUS_EX"/> structure.</param>
        /// <param name="fUpdate">
        /// Specifies if the function should retrieve the latest battery status information from the driver or use the cached value. If this parameter is FALSE, the function returns the cached value if the information is less than five seconds old; otherwise, it updates the cache.
        /// For backwards compatibility, this function also updates the status in the global system power state.
        ///</param>
        /// <returns>True if the function succeeds,false otherwise.</returns>
        public bool GetSystemPowerStatusEx(out SYSTEM_POWER_STATUS_EX pstatus, bool fUpdate)
        {
            // The native call fills pstatus and its success flag is returned unchanged.
            return SafeNativeMethods.GetSystemPowerStatus(out pstatus);
        }
    }
}
