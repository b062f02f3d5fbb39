/*
 * One cell of a table row, with text, icon and colors; its font is get-only.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface ITableRowColumnViewItem : IViewItem
	{
		string Text { get; set; }
		Image Icon { get; set; }
		Color BackColor { get; set; }
		Color ForeColor { get; set; }
		Font Font { get; }
	}
}
