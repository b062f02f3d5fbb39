/*
 * Declares Win32 calls that pull icon handles out of a file and release them again; handles filled
 * in by ExtractIconEx are meant to be freed with DestroyIcon.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Security;

#endregion

namespace Ralsanex.ElvoNix.Pca.Interface
{
    /// <summary>
    /// Native methods for managing the program icons
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The two arrays receive the large and small icon handles starting at nIconIndex.
        /// </summary>
        [DllImport("Shell32", CharSet=CharSet.Auto)]
        internal static extern int ExtractIconEx (string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern int DestroyIcon(IntPtr hIcon);
    }
}
