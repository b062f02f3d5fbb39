using System;
using System.Runtime.InteropServices;

namespace PlatformOptionsInformation
{
    /// <summary>
    /// Safe native methods.
    /// </summary>
    /// <remarks>
    /// The attribute SuppressUnmanagedCodeSecurity has not been added to avoid security threat.
    /// </remarks>
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// Result enumerator, returned by the mandatory IsPlatformOptionActivated() of platform .dlls. 
        /// </summary>
        internal enum pft_EResult
        {
            /// <summary>Successful.</summary>
            pft_success = 0,
            /// <summary>Method failed: Invalid handle.</summary>
            pft_invalidHandle,
            /// <summary>Method failed: Parameter invalid.</summary>
            pft_invalidArgument,
            /// <summary>Method failed: Unknown reason.</summary>
            pft_unexpected,
            /// <summary> Method failed: Already registered.</summary>
            pft_alreadyRegistered,
            /// <summary>Method failed: Model is not registered.</summary>
            pft_moduleNotRegistered,
            /// <summary>Method failed: Power is not available.</summary>
            pft_powerNotAvailable,
            /// <summary>Method failed: Suspend operation is in progress.</summary>
            pft_suspendInProgress,
            /// <summary>Method failed: Not querying for suspend.</summary>
            pft_notQueringForSuspend,
            /// <summary>Method failed: Not suspending critical hardware.</summary>
            pft_notSuspendingCriticalHardware,
            /// <summary>Method failed: Backlight hardware failure.</summary>
            pft_backlightDriverFailure,
            /// <summary>Method failed: Not implemented.</summary>
            pft_notImplemented,
            /// <summary>Sotfware Option method succeeded.</summary>
            pft_SOsuccess,
            /// <summary>Software Option method failed.</summary>
            pft_SOfail,
            /// <summary>Could not check directory or file.</summary>
            pft_SOinstallationNeeded
        }

        /// <summary>
        /// Determines whether the platform option is activated. Mandatory implementation in all the platform models. 
        /// </summary>
        /// <remarks>
        /// The methods classified in this region are the platfrom options information related methods.
        /// </remarks>
        /// <param name="index">current option index.</param>
        /// <param name="activated">true if activated.</param>
        /// <returns></returns>
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern pft_EResult pft_IsPlatformOptionActivated(
            int index,
            [MarshalAs(UnmanagedType.I1)] out bool activated
            );

        /// <summary>
        /// Determines whether the option at the specified address is activated. Works only for rallelix platforms.
        /// </summary>
        /// <remarks>
        /// The methods classified in this region are the platfrom options information related methods.
        /// </remarks>
        /// <param name="card">Card to which a card, link, unit and slot has to be specified.</param>
        /// <param name="link">Link to which card, link, unit and slot have to be specified.</param>
        /// <param name="unit">Unit to which a card, link, unit and slot have to be specified.</param>
        /// <param name="slot">Slot to which a card, link, unit and slot have to be specified.</param>
        /// <param name="optionIndex">Index of the option being queried.</param>
        /// <param name="activated">true if activated.</param>
        /// <returns></returns>
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern pft_EResult pft_IsOptionActivated(
            int card,
            int link,
            int unit,
            int slot,
            int optionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool activated
            );

        /// <summary>
        /// Activates the option value of the platform at the specified address on an RalleLix or SMBus platform. 
        /// </summary>
        /// <remarks>
        /// Mandatory implementation in all the rallelix platform models.
        /// The methods classified in this region are the platfrom options information related methods.
        /// </remarks>
        /// <param name="card">Card to which a card, link, unit and slot has to be specified.</param>
        /// <param name="link">Link to which card, link, unit and slot have to be specified.</param>
        /// <param name="unit">Unit to which a card, link, unit and slot have to be specified.</param>
        /// <param name="slot">Slot to which a card, link, unit and slot have to be specified.</param>
        /// <param name="keyFilePath">key file's path given by user</param>
        /// <param name="validOptions">validOptions string to be activated.</param>
        /// <returns>Success or Failure of the activate option.</returns>
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern pft_EResult pft_ActivateOption(
            int card,
            int link,
            int unit,
            int slot,
            string keyFilePath,
            byte[] validOptions
            );

        /// <summary>
        /// Gets the option status from the eeprom bytes.
        /// </summary>
        /// <param name="softwareOptions">The software options eeprom bytes</param>
        /// <param name="optionIndex">Index of the option.</param>
        /// <returns>the option status present in the provided option bytes</returns>
        internal static bool GetOptionStatus(byte[] softwareOptions, int optionIndex)
        {
            // Stays false for null bytes or an index past the end, so missing data reads as
            // inactive.
            bool value = false;
            if (softwareOptions != null)
            {
                // Bits are packed eight per byte, least significant first: index 10 gives byte 1
                // and bit 2, mask 0x04.
                int byteIndex = optionIndex / 8;
                // A byte index past the array returns false instead of throwing; a negative index
                // still throws IndexOutOfRangeException.
                if (byteIndex < softwareOptions.Length)
                {
                    value = ((softwareOptions[byteIndex] & (1 << (optionIndex % 8))) != 0);
                }
            }
            return value;
        }
    }
}
