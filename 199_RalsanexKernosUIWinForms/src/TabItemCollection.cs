/*
 * A typed collection of TabItem, owned by the TabBar passed to it.
 */
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
	public sealed class TabItemCollection : TypedCollectionBase<TabBar, TabItem>
	{
		public TabItemCollection(TabBar parent)
			:base(parent)
		{
		}
	}
}
