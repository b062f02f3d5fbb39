namespace USBDataMover.DialogAndMessageBox
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Message box centered over its owner window (see CenterWindow).
    /// </summary>
    public sealed class MsgBox
    {
        private MsgBox()
        {
            // nothing here as we don't need instances
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var handle = (owner == null) ? IntPtr.Zero : owner.Handle;
            var foo = new CenterWindow(handle);
            var result = MessageBox.Show(owner, text, caption, buttons, icon);
            foo.Dispose();

            return result;
        }
    }
}
