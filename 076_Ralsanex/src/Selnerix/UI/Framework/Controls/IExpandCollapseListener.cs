/*
 * Receives collapse and expand calls; ExpandCollapseInverter swaps them.
 */
namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public interface IExpandCollapseListener
	{
		void Collapse();

		void Expand();
	}
}
