namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;
    using System.Drawing;
    using System.Reflection;

    /// <summary>
    /// Helper class for extracting the Icon
    /// </summary>
    public static class ExtractIconHelper {

        /// <summary>
        /// Extracts the icon from EntryAssembly.
        /// </summary>
        /// <returns>An Icon.</returns>
        public static Icon ExtractIcon() {
            int count = 0;
            IntPtr[] hIcon = new IntPtr[1] { IntPtr.Zero };
            IntPtr[] hInstance = new IntPtr[1] { IntPtr.Zero };
            try {
                // obtain the handle to our icon and get a managed icon
                // referenced to our unmanaged handle
                count = NativeMethods.ExtractIconEx(
                    Assembly.GetEntryAssembly().Location, 0, hIcon, hInstance, 1);
                if (count > 0 && hIcon[0] != IntPtr.Zero) {
                    Icon icon = (Icon)Icon.FromHandle(hIcon[0]).Clone();
                    return icon;
                }
                else {
                    return null;
                }
            }
            finally {
                // free any resources created by this method
                // destroy the unmanaged application icon created above
                foreach (IntPtr hIco in hInstance) {
                    if (hIco != IntPtr.Zero) {
                        NativeMethods.DestroyIcon(hIco);
                    }
                }
                foreach (IntPtr hIco in hIcon) {
                    if (hIco != IntPtr.Zero) {
                        NativeMethods.DestroyIcon(hIco);
                    }
                }
            }
        }
    }
}
