/*
 * Wraps the modal display of common dialogs and forms so that a CenterWindow object exists only
 * while the dialog is shown. Each overload creates it, shows the dialog modally, disposes it and
 * returns the DialogResult.
 */
using System;
using System.Windows.Forms;

namespace USBDataMover.DialogAndMessageBox
{
    public sealed class DlgBox
    {
        /// <summary>
        /// The private constructor means the class is used only through its static methods.
        /// </summary>
        private DlgBox()
        {
            // nothing here as we don't need instances
        }

        public static DialogResult ShowDialog(CommonDialog dlg)
        {
            CenterWindow foo = new CenterWindow(IntPtr.Zero);
            DialogResult dlgresult = dlg.ShowDialog();
            foo.Dispose();

            return (dlgresult);
        }

        public static DialogResult ShowDialog(CommonDialog dlg, IWin32Window owner)
        {
            // A null owner gives IntPtr.Zero, the same handle the owner-less overloads use; the
            // owner goes only to CenterWindow, not to ShowDialog.
            var handle = (owner == null) ? IntPtr.Zero : owner.Handle;
            var foo = new CenterWindow(handle);
            var dlgresult = dlg.ShowDialog();
            foo.Dispose();

            return (dlgresult);
        }

        public static DialogResult ShowDialog(Form form)
        {
            var foo = new CenterWindow(IntPtr.Zero);
            var dlgresult = form.ShowDialog();
            foo.Dispose();

            return (dlgresult);
        }

        public static DialogResult ShowDialog(Form form, IWin32Window owner)
        {
            var handle = (owner == null) ? IntPtr.Zero : owner.Handle;
            var foo = new CenterWindow(handle);
            var dlgresult = form.ShowDialog();
            foo.Dispose();

            return (dlgresult);
        }
    }
}
