using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// A message box with an icon and buttons of the caller's texts (Ok, Ok to all, Yes to all,
    /// ...). SelectedButtonText tells which one was pressed; closing the box counts as the
    /// default button.
    /// </summary>
    public class MessageDialog : Form
    {
        public MessageDialog(Icon icon, string title, string message, string defaultButtonText, params string[] buttonTexts)
            : this(icon?.ToBitmap(), title, message, defaultButtonText, buttonTexts)
        {
        }

        public MessageDialog(Image image, string title, string message, string defaultButtonText, params string[] buttonTexts)
        {
            this.SelectedButtonText = defaultButtonText;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The buttons sit in a row of their own (not a spanned cell), so that the box is as wide as they are.
            var outer = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, RowCount = 2, Padding = new Padding(10) };
            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 1 };
            var picture = new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 10, 0) };
            var label = new Label { Text = message, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(0, 6, 0, 12) };
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Anchor = AnchorStyles.Right };
            layout.Controls.Add(picture, 0, 0);
            layout.Controls.Add(label, 1, 0);
            outer.Controls.Add(layout, 0, 0);
            outer.Controls.Add(buttons, 0, 1);

            var texts = buttonTexts == null || buttonTexts.Length == 0 ? new[] { defaultButtonText } : buttonTexts;
            for (int i = texts.Length - 1; i >= 0; i--)
            {
                var button = new Button { Text = texts[i], AutoSize = true, MinimumSize = new Size(75, 0) };
                string text = texts[i];
                button.Click += (s, e) =>
                {
                    this.SelectedButtonText = text;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                };
                buttons.Controls.Add(button);
                if (text == defaultButtonText)
                {
                    this.AcceptButton = button;
                }
            }

            this.Controls.Add(outer);
        }

        /// <summary>
        /// The text of the button pressed (the default button's when the box was closed).
        /// </summary>
        public string SelectedButtonText { get; private set; }
    }
}
