using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	/// <summary>
	/// Drawing helpers of the element views: hold the layout (and so the redraws) of a control while
	/// its children are replaced, and shorten a title with an ellipsis to the width of its label.
	/// </summary>
	public static class ControlExtensions
	{
		public static void SuspendDrawing(this Control control)
		{
			control.SuspendLayout();
		}

		public static void ResumeDrawing(this Control control)
		{
			control.ResumeLayout(true);
			control.Invalidate(true);
		}

		/// <summary>
		/// The text as it is when it fits the control's width, else cut and ended with "...".
		/// </summary>
		public static string FixStringIfToLongToFit(this Control control, string text)
		{
			if (string.IsNullOrEmpty(text) || TextRenderer.MeasureText(text, control.Font).Width <= control.Width)
			{
				return text;
			}

			const string ellipsis = "...";
			for (int length = text.Length - 1; length > 0; length--)
			{
				string candidate = text.Substring(0, length) + ellipsis;
				if (TextRenderer.MeasureText(candidate, control.Font).Width <= control.Width)
				{
					return candidate;
				}
			}
			return ellipsis;
		}
	}
}
