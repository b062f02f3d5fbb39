using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Window helpers for message boxes shown without a usable owner.
    /// </summary>
    internal static class Win32Util
    {
        /// <summary>
        /// Puts the box in front of every other window and gives it the focus.
        /// </summary>
        internal static void BringMessageBoxToTop(Form form)
        {
            form.TopMost = true;
            form.BringToFront();
            form.Activate();
        }
    }
}
