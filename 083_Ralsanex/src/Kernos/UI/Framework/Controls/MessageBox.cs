using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// The framework's message box, shown as a modal Windows Forms message box; its buttons can be
    /// reached with the arrow and Enter keys, so the keypad variant shows the same box.
    /// </summary>
    public static class MessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, ToWinForms(buttons), ToWinForms(icon));
        }

        public static DialogResult ShowWithKeypadNavigation(string text, string caption)
        {
            return ShowWithKeypadNavigation(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult ShowWithKeypadNavigation(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// The header is shown as the first line, above the text.
        /// </summary>
        public static DialogResult ShowWithKeypadNavigation(string text, string header, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(header + System.Environment.NewLine + text, caption, buttons, icon);
        }

        /// <summary>
        /// The same box, modal to the given owner window.
        /// </summary>
        public static DialogResult ShowWithKeypadNavigation(string text, string header, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
        {
            return System.Windows.Forms.MessageBox.Show(owner, header + System.Environment.NewLine + text, caption, ToWinForms(buttons), ToWinForms(icon));
        }

        /// <summary>
        /// Closes every message box still open, so the next one shown is the only one. The boxes are
        /// the toolkit's message box forms (under Mono, forms of type MessageBoxForm); each is
        /// closed as if cancelled.
        /// </summary>
        public static void CloseAll()
        {
            List<Form> boxes = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    boxes.Add(form);
                }
            }
            foreach (Form box in boxes)
            {
                box.DialogResult = DialogResult.Cancel;
                box.Close();
            }
        }

        private static System.Windows.Forms.MessageBoxButtons ToWinForms(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OkCancel: return System.Windows.Forms.MessageBoxButtons.OKCancel;
                case MessageBoxButtons.YesNo: return System.Windows.Forms.MessageBoxButtons.YesNo;
                case MessageBoxButtons.YesNoCancel: return System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                case MessageBoxButtons.RetryCancel: return System.Windows.Forms.MessageBoxButtons.RetryCancel;
                default: return System.Windows.Forms.MessageBoxButtons.OK;
            }
        }

        private static System.Windows.Forms.MessageBoxIcon ToWinForms(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Asterisk: return System.Windows.Forms.MessageBoxIcon.Asterisk;
                case MessageBoxIcon.Error: return System.Windows.Forms.MessageBoxIcon.Error;
                case MessageBoxIcon.Exclamation: return System.Windows.Forms.MessageBoxIcon.Exclamation;
                case MessageBoxIcon.Information: return System.Windows.Forms.MessageBoxIcon.Information;
                case MessageBoxIcon.Question: return System.Windows.Forms.MessageBoxIcon.Question;
                case MessageBoxIcon.Stop: return System.Windows.Forms.MessageBoxIcon.Stop;
                case MessageBoxIcon.Warning: return System.Windows.Forms.MessageBoxIcon.Warning;
                default: return System.Windows.Forms.MessageBoxIcon.None;
            }
        }
    }
}
