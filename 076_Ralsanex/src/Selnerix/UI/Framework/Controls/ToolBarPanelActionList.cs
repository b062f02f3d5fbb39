/*
 * Smart-tag action list for a ToolBarPanel with one command, Add Tab Button, which forwards to the
 * designer's OnAdd.
 */
using System.ComponentModel.Design;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	internal class ToolBarPanelActionList : DesignerActionList
	{
		private ToolBarPanel m_toolBarPanel;
		private ToolBarPanelDesigner m_designer;

		internal ToolBarPanelActionList(System.ComponentModel.IComponent component, ToolBarPanelDesigner designer)
			: base(component)
		{
			m_toolBarPanel = component as ToolBarPanel;
			m_designer = designer;
		}

		public void AddTab()
		{
			m_designer.OnAdd();
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			var designerActionItemCollection = new DesignerActionItemCollection();
			designerActionItemCollection.Add(new DesignerActionHeaderItem("Toolbar items Management"));
			// The item finds AddTab by its name string, so renaming that method breaks the
			// command; the final true also lists it as a designer verb.
			designerActionItemCollection.Add(new DesignerActionMethodItem(this, "AddTab", "Add Tab Button", "Toolbar items Management", "Add a toolbar item button in the tab bar.", true));
			return designerActionItemCollection;
		}
	}
}
