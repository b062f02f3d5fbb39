using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win.IqsControls
{
	/// <summary>
	/// A vertical menu of SideMenuTab radio tabs, stacked under a logo space.
	/// </summary>
	[Designer(typeof(SideMenuTabCollectionDesigner))]
	public class SideMenu : Panel
	{
		private ColorTheme color;

		public SideMenu()
		{
			Tabs = new SideMenuTabCollection(this);
			TabHeight = 30;
			TabSpacing = 2;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SideMenuTabCollection Tabs { get; private set; }

		public int TabHeight { get; set; }
		public int TabSpacing { get; set; }
		/// <summary>Width left free at the right of the tabs.</summary>
		public int TabMargin { get; set; }
		/// <summary>Height left free above the first tab.</summary>
		public int LogoSpacing { get; set; }

		public ColorTheme Color
		{
			get { return color; }
			set
			{
				color = value;
				foreach(SideMenuTab tab in Tabs)
					tab.ColorTheme = value;
			}
		}

		/// <summary>
		/// Stacks the tabs in list order: tab i at y = LogoSpacing + i * (TabHeight + TabSpacing).
		/// </summary>
		public void PositionTabs()
		{
			for(int index = 0; index < Tabs.Count; index++)
			{
				SideMenuTab tab = Tabs[index];
				tab.Bounds = new Rectangle(0, LogoSpacing + index * (TabHeight + TabSpacing), ClientRectangle.Width - TabMargin, TabHeight);
			}
		}

		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize(eventargs);
			if(Tabs != null)
				PositionTabs();
		}
	}
}
