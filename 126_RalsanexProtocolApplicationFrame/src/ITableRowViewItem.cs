/*
 * One table row exposing its cells by index, plus row colors and selected and checked flags.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface ITableRowViewItem : IViewItem
	{
		int ColumnsCount { get; }

		ITableRowColumnViewItem this[int index] { get; }

		Color BackColor { get; set; }
		Color ForeColor { get; set; }
		bool Selected { get; set; }
		bool Checked { get; set; }
	}
}
