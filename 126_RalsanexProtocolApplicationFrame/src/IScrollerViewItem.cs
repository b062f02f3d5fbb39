/*
 * Scroll bar view item with a position range, current position and step sizes, raising the Windows
 * Forms Scroll event.
 */
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IScrollerViewItem : IViewItem
	{
		int MaxPosition { get; set; }
		int MinPosition { get; set; }
		int CurrentPosition { get; set; }
		int LargeChange { get; set; }
		int SmallChange { get; set; }
		event ScrollEventHandler Scroll;
	}
}
