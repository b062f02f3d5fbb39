/*
 * Shared base of the view item interfaces, holding the enabled and visible flags.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IViewItem
	{
		bool Enabled { get; set; }
		bool Visible { get; set; }
	}
}
