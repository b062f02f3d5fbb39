using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A dialog showing a text file, read only: an RTF file (by its extension) as formatted text,
    /// any other as plain text.
    /// </summary>
    public class TextViewer : Form, ITextViewerView
    {
        private readonly RichTextBox m_text = new RichTextBox();

        public TextViewer()
        {
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            m_text.Dock = DockStyle.Fill;
            m_text.ReadOnly = true;
            Controls.Add(m_text);
        }

        public string Filename
        {
            set
            {
                if (string.Equals(Path.GetExtension(value), ".rtf", System.StringComparison.OrdinalIgnoreCase))
                {
                    m_text.LoadFile(value, RichTextBoxStreamType.RichText);
                }
                else
                {
                    m_text.Text = File.ReadAllText(value);
                }
            }
        }

        public string Title
        {
            set { Text = value; }
        }
    }
}
