/*
 * Declares P/Invoke entry points into a native platform library that activate a module option and
 * check whether one is active, together with the result codes both return. Each call addresses a
 * module by card, link, unit and slot integers; activation adds a key file path and a byte buffer,
 * while the check takes an option index and writes an out bool marshalled as a single byte.
 * Strings cross as Unicode, and SetLastError lets callers read the native error code through
 * Marshal.GetLastWin32Error after a call.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace Ralsanex.Seda
{
    #pragma warning disable SA1300 // Call to native method


    /// <summary>
    /// Class that implements methods from native unmanaged.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass")]
    internal static class SafeNativeMethods
    {
        #region Constants

        // Constant for the name of the Activation dll
        private const string ActivationDllName = "RalsanexPlatformWin32.dll";

        #endregion //Constants

        #region Platform extra methods

        /// <summary>
        /// Activates a module option given validation data.
        /// </summary>
        /// <returns><see cref="pft_EResult"/> value.</returns>
        [DllImport(
           ActivationDllName,
           CharSet = System.Runtime.InteropServices.CharSet.Unicode,
           SetLastError = true)]
        internal static extern pft_EResult pft_ActivateOption(
            Int32 card,
            Int32 link,
            Int32 unit,
            Int32 slot,
            string keyFilePath,
            Byte[] validOptions);

        /// <summary>
        /// Checks if a module option is already activated.
        /// </summary>
        /// <returns><see cref="pft_EResult"/> value.</returns>
        [DllImport(
            ActivationDllName, 
            CharSet = System.Runtime.InteropServices.CharSet.Unicode, 
            SetLastError = true)]
        internal static extern pft_EResult pft_IsOptionActivated(
            Int32 card, 
            Int32 link, 
            Int32 unit, 
            Int32 slot,
            Int32 index,
            [MarshalAs(UnmanagedType.I1)] out bool activated);

        #endregion //Platform extra methods

        #region Nested types

        // Private enumeration type corresponding to the native one from the activation DLL
        internal enum pft_EResult
        {
            /// <summary>
            /// Only this member has an explicit value; each later one counts up by one in
            /// declaration order, so the order must mirror the native enum, and inserting or moving
            /// a member shifts every value after it.
            /// </summary>
            pft_success = 0,
            pft_invalidHandle,
            pft_invalidArgument,
            pft_unexpected,
            pft_alreadyRegistered,
            pft_moduleNotRegistered,
            pft_powerNotAvailable,
            pft_suspendInProgress,
            pft_notQueringForSuspend,
            pft_notSuspendingCriticalHardware,
            pft_backlightDriverFailure,
            pft_notImplemented,
            /// <summary>
            /// This second success code has value 12, distinct from pft_success at 0.
            /// </summary>
            pft_SOsuccess,
            pft_SOfail,
            pft_SOinstallationNeeded,
            pft_SOReadEEpromError,
            pft_SOInvalidSerial,
            pft_SOInvalidToken,
            /// <summary>
            /// The last member has value 18; a native code above that has no named member here.
            /// </summary>
            pft_SOInvalidIndex
        }

        #endregion //Nested types
    }

    #pragma warning restore SA1300 // Call to native method
}
