/*
 * Lays out a toolbar panel's items, either all of them or with one given item named.
 */
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public interface IToolbarLayoutManager
	{
		void UpdateLayout(IToolBarPanel toolBar, ScaleFactor scalingFactor);
		void UpdateLayout(IToolBarPanel toolBar,IToolBarItem toolbarItem, ScaleFactor scalingFactor);
	}
}
