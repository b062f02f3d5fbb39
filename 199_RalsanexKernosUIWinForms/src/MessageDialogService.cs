/*
 * Shows message boxes, progress views and exception dialogs for the application through WinForms,
 * behind the IMessageDialogService interface. ShowMessageBox raises ShowDialog before the box
 * opens and CloseDialog after it returns, so listeners can react while a modal box is up.
 */
using System;
using Ralsanex.Kernos.UI.WinForms.Properties;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class MessageDialogService
        : Ralsanex.Kernos.AppModel.IMessageDialogService
    {
        public static bool TestFlowMode = false;

        public event EventHandler ShowDialog;
        public event EventHandler CloseDialog;

        #region IMessageDialogService Members

        public Ralsanex.Kernos.AppModel.IProgressView CreateProgressView(string title, string message, bool supportsCancel)
        {
            return new ActivityBar(title, message, supportsCancel);
        }

        #endregion

        #region IMessageDialogService Members

        public Ralsanex.Kernos.AppModel.MsgBoxResult ShowMessageBox(
            Ralsanex.Kernos.AppModel.IWindowView owner, 
            string text,
            string subtitle,
            Ralsanex.Kernos.AppModel.MsgBoxOptions options)
        {
            // Overload without a live-text callback; it passes null for the callback.
            return (ShowMessageBox(owner, null, text, subtitle, options));
        }

        public Ralsanex.Kernos.AppModel.MsgBoxResult ShowMessageBox(
            Ralsanex.Kernos.AppModel.IWindowView owner, 
            Func<string> liveTextCallback,
            string text,
            string subtitle,
            Ralsanex.Kernos.AppModel.MsgBoxOptions options)
        {
            OnShowDialog();

            Ralsanex.Kernos.AppModel.MsgBoxResult result =
                MsgBox.Show(owner as Form, liveTextCallback, text, null, subtitle, options);

            OnCloseDialog();

            return result;
        }

        public void ThreadExceptionDialog(Ralsanex.Kernos.AppModel.IWindowView owner, Exception ex)
        {
            ThreadExceptionDialog dlg = new ThreadExceptionDialog(ex);
            // The owner is used only if it is an IWin32Window; otherwise null is passed. The
            // dialog is disposed once the modal call returns.
            dlg.ShowDialog(owner as IWin32Window);
            dlg.Dispose();
        }

        private void OnCloseDialog()
        {
            // The check skips the raise when nothing is subscribed.
            if (this.CloseDialog != null)
            {
                this.CloseDialog(this, EventArgs.Empty);
            }
        }

        private void OnShowDialog()
        {
            if (this.ShowDialog != null)
            {
                this.ShowDialog(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
