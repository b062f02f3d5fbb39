/*
 * View item that shows a System.Drawing Image, which can be read or replaced.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IImageViewItem : IViewItem
	{
		Image Image { get; set; }
	}
}
