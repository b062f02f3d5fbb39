/*
 * Lets IExpandCollapseListener objects register with and unregister from a provider.
 */
namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public interface IExpandCollapseProvider
	{
		void RegisterExpandCollapseListerner(IExpandCollapseListener listener);

		void UnregisterExpandCollapseListerner(IExpandCollapseListener listener);
	}
}
