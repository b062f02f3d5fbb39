using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Special class used to wrtie text directly to a Textbox.
	/// </summary>
	public class TextboxWriter : TextWriter
	{
		/// <summary>
		/// Represents the target text box to write to.
		/// </summary>
		private TextBoxBase target = null;
		
		/// <summary>
		/// Create a new instance of the TextboxTextWriter passing in
		/// the target textbox to write to.
		/// </summary>
		/// <param name="target">Target textbox to write to.</param>
		public TextboxWriter(TextBoxBase target)
		{
			// AppendText must run on the thread that owns the control, while scripts write from
			// worker threads.
			this.target = target;
		}
		
		/// <summary>
		/// Create a new instance of the TextboxTextWriter passing in
		/// the target textbox to write to.
		/// </summary>
		/// <param name="target">Target textbox to write to.</param>
		/// <param name="format">Optionasl format provider.</param>
		public TextboxWriter(TextBoxBase target, IFormatProvider format) : base(format)
		{
			this.target = target;
		}
		
		/// <summary>
		/// Gets the Encoding for this instance. Always
		/// returns the UTF8 encoding instance.
		/// </summary>
		public override Encoding Encoding
		{
			get
			{
				// This reports only the encoding; the text itself goes to the control unchanged.
				return System.Text.Encoding.UTF8;
			}
		}

		/// <summary>
		/// Writes a character to the target textbox.
		/// </summary>
		/// <param name="value">Character to write.</param>
		public override void Write(char value)
		{
			// Only the char overload is overridden, so every string is appended one character at a
			// time.
			if (target.InvokeRequired)
			{
				target.BeginInvoke(new MethodInvoker(() => target.AppendText(value.ToString())));
				return;
			}
			target.AppendText(value.ToString());
		}
	}
}
