/*
 * Keeps the SideMenuTab controls of one SideMenu in a list and keeps the design surface in step
 * with it. Add gives a tab the menu's tab height and color, hooks its CheckedChanged, parents it
 * to the menu and calls PositionTabs. Remove undoes those steps. When a hooked tab's checked state
 * changes, the collection finds the first checked tab and raises SelectedItemChanged with its
 * index. The designer listens to the component change service, so tabs added to or deleted from
 * the design surface join or leave the menu's collection, and deleting the menu destroys all its
 * tabs.
 */
using System;
using System.Collections;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Controls.Win.IqsControls
{
	public class SideMenuTabCollection : System.Collections.CollectionBase
	{
		#region Events
		public virtual event SelectedItemChangedEventHandler SelectedItemChanged;
		#endregion

		#region Protected Methods
		protected virtual void OnSelectedItemChanged(IndexedEventArgs e)
		{
			if(SelectedItemChanged != null)
			{
				SelectedItemChanged(this, e);
			}
		}
		#endregion

		#region Member Variables
		SideMenu sideMenu = null;
		#endregion

		#region constructor
		internal SideMenuTabCollection(SideMenu sideMenu)
		{
			this.sideMenu = sideMenu; 
		}
		#endregion

		#region Methods
		/// <summary>
		/// The handler is hooked and the tab stored before PositionTabs runs, so the layout
		/// includes the new tab. There is no duplicate check, so adding a listed tab again stores
		/// it twice and hooks the handler twice.
		/// </summary>
		public void  Add(SideMenuTab newTabItem)
		{
			newTabItem.Height = sideMenu.TabHeight;
			newTabItem.ColorTheme = sideMenu.Color;

			newTabItem.CheckedChanged += new EventHandler(newTabItem_CheckedChanged);
			List.Add(newTabItem);
			newTabItem.Parent = sideMenu;
			
			sideMenu.PositionTabs();
		}

		/// <summary>
		/// Tabs not in the list are ignored. Unhooking with a fresh delegate works because
		/// delegates compare equal by target and method.
		/// </summary>
		public void Remove(SideMenuTab ItemToRemove)
		{
			if(List.Contains(ItemToRemove) == true) 
			{
				ItemToRemove.CheckedChanged -= new EventHandler(newTabItem_CheckedChanged);			
				List.Remove(ItemToRemove);		
				ItemToRemove.Parent = null;
				sideMenu.PositionTabs();
			}
		}
		public int Count{ get { return this.List.Count; }}
	    	   
		public void Clear()
		{
			// Counts down because each Remove shrinks the list. With 3 tabs it removes indexes 2,
			// 1 and then 0.
			for(int index = this.List.Count; index > 0; index--)
			{
				Remove((SideMenuTab) List[index-1]);						
			}
		}

		public bool Contains(SideMenuTab TabItem)
		{
			return List.Contains(TabItem);
		}
		#endregion
		
		#region Properties
		public SideMenuTab this[int Index]
		{
			get
			{
				return (SideMenuTab) List[Index];
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Runs for every hooked tab whose checked state changes, including when a tab is
		/// unchecked. It reports the lowest index among checked tabs. If no tab is checked, the
		/// index stays -1 and no event is raised.
		/// </summary>
		private void newTabItem_CheckedChanged(object sender, EventArgs e)
		{
			
			int iSelectedIndex = -1;

			// find out wich tab item have been clicked
			for(int index = 0; index < this.List.Count; index++)
			{
				SideMenuTab button = (SideMenuTab) List[index];
				if(button.Checked == true)
				{
					iSelectedIndex = index;
					break;
				}
			}

			// We have a tab item that is selected
			if(iSelectedIndex >= 0)
			{
				OnSelectedItemChanged(new IndexedEventArgs(iSelectedIndex));
			}
	
		}
		#endregion
	}

	internal class SideMenuTabCollectionDesigner :  ControlDesigner
	{
		#region member variables
		SideMenu sideMenu = null; 
		#endregion

		#region Overrides
		/// <summary>
		/// GetService is cast with "as" and then used without a null check.
		/// </summary>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);
			sideMenu = component as SideMenu;
		
			object objectService = GetService(typeof(IComponentChangeService));
			IComponentChangeService changeService = objectService as IComponentChangeService;
			changeService.ComponentRemoving += new ComponentEventHandler(c_ComponentRemoving);
			changeService.ComponentAdding += new ComponentEventHandler(c_ComponentAdding);
		}

		private void c_ComponentRemoving(object sender, ComponentEventArgs e)
		{
			object objectClass = GetService(typeof(IComponentChangeService));
			IComponentChangeService changeService = (IComponentChangeService) objectClass;
			objectClass = new System.Object();
			objectClass = GetService(typeof(IDesignerHost));
			IDesignerHost designerHost = (IDesignerHost) objectClass;
			// The OnComponentChanging and OnComponentChanged pair around each removal tells the
			// designer that the menu changed.
			if(e.Component is SideMenuTab)
			{
				SideMenuTab tabItem = e.Component as SideMenuTab;
				
				if(this.sideMenu.Tabs.Contains((SideMenuTab) tabItem) == true)
				{
					changeService.OnComponentChanging(this.sideMenu, null);
					this.sideMenu.Tabs.Remove(tabItem);
					designerHost.DestroyComponent(tabItem);
					this.sideMenu.PositionTabs();
					changeService.OnComponentChanged(this.sideMenu, null, null, null);
				}
			}
			// Remove all tab items because the side menu is removed
			else if(e.Component == this.sideMenu)
			{
				// Counts down from the end because Remove shrinks Tabs while the loop runs.
				for(int index = this.sideMenu.Tabs.Count; index > 0; index--)
				{
					SideMenuTab tabItem = this.sideMenu.Tabs[index -1];
					if(tabItem != null)
					{
						changeService.OnComponentChanging(this.sideMenu, null);
						this.sideMenu.Tabs.Remove(tabItem);
						designerHost.DestroyComponent(tabItem);
						changeService.OnComponentChanged(this.sideMenu, null, null, null);
					}
				}
			}
		}

		/// <summary>
		/// These handlers are unhooked with fresh delegates, which match the ones added in
		/// Initialize.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			object objectClass = GetService(typeof(IComponentChangeService));
			IComponentChangeService changeService = objectClass as IComponentChangeService;
			changeService.ComponentRemoving -= new ComponentEventHandler(c_ComponentRemoving); 
			changeService.ComponentAdding -= new ComponentEventHandler(c_ComponentAdding);
			base.Dispose (disposing);
		}

		public override System.Collections.ICollection AssociatedComponents
		{ 
			get 
			{ 
				return this.sideMenu.Tabs; 
			} 
		}
		#endregion

		#region Event Handlers
		private void c_ComponentAdding(object sender, ComponentEventArgs e)
		{
			object objectService = GetService(typeof(IComponentChangeService));
			IComponentChangeService changeService = objectService as IComponentChangeService;
			if(e.Component is SideMenuTab)
			{
				SideMenuTab tabItem = (SideMenuTab) e.Component;
				changeService.OnComponentChanging(this.sideMenu, null);
				tabItem.ColorTheme = this.sideMenu.Color;
				// The width is the menu's client width minus TabMargin. The Y position is read
				// before Add, so Count is the new tab's index. For example, with LogoSpacing 50,
				// TabHeight 30, TabSpacing 5 and 2 existing tabs, y = 50 + 2 * 35 = 120.
				tabItem.Size = new System.Drawing.Size(this.sideMenu.ClientRectangle.Width - this.sideMenu.TabMargin
					, this.sideMenu.TabHeight);
				tabItem.Location = new System.Drawing.Point(0,this.sideMenu.LogoSpacing + (this.sideMenu.Tabs.Count 
					* (this.sideMenu.TabHeight + this.sideMenu.TabSpacing))  );
				tabItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				tabItem.ForeColor = System.Drawing.Color.White;
				tabItem.ColorTheme = this.sideMenu.Color;
				
				// Add resets Height to TabHeight and hooks CheckedChanged. PositionTabs then lays
				// out all tabs again.
				this.sideMenu.Tabs.Add(tabItem);
				this.sideMenu.PositionTabs();
				changeService.OnComponentChanged(this.sideMenu, null, null, null);
			}
		}
		#endregion
	}
}
