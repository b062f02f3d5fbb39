using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The dialog choosing the fibers of a multi-fiber connector that are evaluated, from its row layout (one character
    /// a fiber, '0' for a fiber not evaluated, as the OPM results store it): one check box a fiber. After OK,
    /// SelectedRowLayout is the layout chosen ('1' evaluated, '0' not), as long as the one given (12 fibers when none
    /// is given). Called by the OLTS (153) and PPM/OPM (154) threshold pages.
    /// </summary>
    public class SelectFibers : Form
    {
        private const int DefaultFiberCount = 12;
        private readonly CheckBox[] fibers;

        public SelectFibers(string rowLayout)
        {
            string layout = string.IsNullOrEmpty(rowLayout) ? new string('1', DefaultFiberCount) : rowLayout;
            this.Text = "Select fibers";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            const int columns = 12;
            this.fibers = new CheckBox[layout.Length];
            for (int i = 0; i < layout.Length; i++)
            {
                this.fibers[i] = new CheckBox
                {
                    Text = (i + 1).ToString(),
                    Checked = layout[i] != '0',
                    AutoSize = true,
                    Location = new Point(12 + (i % columns) * 44, 12 + (i / columns) * 26),
                };
            }

            int rows = (layout.Length + columns - 1) / columns;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12 + columns * 44 - 170, 20 + rows * 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(12 + columns * 44 - 85, 20 + rows * 26) };
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.AddRange(this.fibers);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.ClientSize = new Size(24 + columns * 44, 56 + rows * 26);
            this.SelectedRowLayout = layout;
            this.FormClosing += (sender, e) =>
            {
                if (this.DialogResult == DialogResult.OK)
                {
                    this.SelectedRowLayout = BuildLayout();
                }
            };
        }

        /// <summary>The row layout chosen: '1' for a fiber evaluated, '0' for one not.</summary>
        public string SelectedRowLayout { get; private set; }

        private string BuildLayout()
        {
            var builder = new StringBuilder(this.fibers.Length);
            foreach (var fiber in this.fibers)
            {
                builder.Append(fiber.Checked ? '1' : '0');
            }

            return builder.ToString();
        }
    }
}
