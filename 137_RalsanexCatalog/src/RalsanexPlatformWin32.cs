using System.Runtime.InteropServices;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Native platform option activation functions.
    /// </summary>
    internal static class RalsanexPlatformWin32
    {
        /// <summary>
        /// Checks whether a platform option is activated.
        /// </summary>
        [DllImport("RalsanexPlatformWin32.dll", EntryPoint = "pft_IsPlatformOptionActivated")]
        internal static extern int IsPlatformOptionActivated(int optionIndex, ref bool activated);

        /// <summary>
        /// Checks whether a module option is activated.
        /// </summary>
        [DllImport("RalsanexPlatformWin32.dll", EntryPoint = "pft_IsOptionActivated", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern void IsOptionActivated(int card, int link, int unit, int slot, int optionIndex, [MarshalAs(UnmanagedType.I1)] out bool activated);
    }
}
