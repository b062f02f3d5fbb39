using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// A window that shows a text file (the licence agreements of the About page), read only.
	/// </summary>
	public class TextViewerView : Form, ITextViewerView
	{
		private readonly RichTextBox textBox;

		public TextViewerView()
		{
			textBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window };
			Controls.Add(textBox);
			Size = new Size(640, 480);
			ShowInTaskbar = false;
			MinimizeBox = false;
		}

		/// <summary>
		/// Loads the file: rich text when it is one, plain text otherwise.
		/// </summary>
		public string Filename
		{
			set
			{
				string content = System.IO.File.ReadAllText(value);
				if (content.StartsWith(@"{\rtf"))
				{
					textBox.Rtf = content;
				}
				else
				{
					textBox.Text = content;
				}
			}
		}

		public string Title
		{
			set { Text = value; }
		}
	}
}
