using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Class representing a FlowLayoutPanel that can navigate using arrow keys.
	/// 
	/// Date of creation: 4/13/2009
	/// </summary> 
	public class NavigableFlowLayoutPanel : FlowLayoutPanel
	{
		private NavigableContainerManager m_navigableContainerManager;
		public NavigableFlowLayoutPanel()
		{
			m_navigableContainerManager = new NavigableContainerManager(this);
		}

		/// <summary>
		/// Arrow-key handling goes to the navigation manager first. Keys it does not consume fall
		/// through to normal dialog-key handling, such as Tab.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (m_navigableContainerManager.ProcessDialogKey(keyData))
				return true;
			return base.ProcessDialogKey(keyData);
		}
	}
}
