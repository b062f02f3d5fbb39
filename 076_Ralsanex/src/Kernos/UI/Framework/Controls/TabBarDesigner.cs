/*
 * Provides Windows Forms design-time support for a TabBar, letting its TabButton children be added
 * and removed through smart-tag actions. Each add or remove runs inside a designer transaction and
 * raises change notifications for the Items property. A new bar gets its first button when it is
 * dropped on the form. Handlers hooked in Initialize keep the designer's selection and the bar's
 * selected button in step. The flag those handlers set decides whether mouse input is passed to
 * the bar.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
	internal class TabBarDesigner : ParentControlDesigner
	{
		#region Private Members
		/// <summary>
		/// Built lazily by the ActionLists getter, so the designer keeps a single action list for
		/// its whole lifetime.
		/// </summary>
		private DesignerActionListCollection	m_actionLists;

		/// <summary>
		/// True only while InitializeNewComponent runs OnAdd, so that OnAdd does not raise the
		/// change notifications itself.
		/// </summary>
		private bool							m_addingOnInitialize;

		private int								m_persistedSelectedIndex;
		/// <summary>
		/// Set by OnSelectionChanged when the bar itself is selected and none of its buttons is,
		/// and read by GetHitTest.
		/// </summary>
		private bool							m_tabControlSelected;
		#endregion

		#region Overriden Behaviour
		protected override void	PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties (properties);

			// For each listed property the original descriptor is swapped for a copy declared on
			// TabBarDesigner with no added attributes; names missing from the dictionary are left
			// unchanged.
			string[] shadowProps				= new string[]
			{
				"SelectedIndex"
			};
			Attribute[] newAttributes			= new Attribute[0];

			for (int i = 0; i < shadowProps.Length; i ++)
			{
				PropertyDescriptor descriptor	= (PropertyDescriptor)properties[ shadowProps[i]];
				
				if (descriptor != null)
				{
					properties[shadowProps[i]]	= TypeDescriptor.CreateProperty (typeof(TabBarDesigner), descriptor, newAttributes);
				}
			}
		}
		#endregion

		#region Action Lists
		public override DesignerActionListCollection ActionLists 
		{
			get
			{
				if (m_actionLists == null)
				{
					m_actionLists= new DesignerActionListCollection();
					m_actionLists.Add(new TabBarActionList(base.Component, this));
				}
				return m_actionLists;
			}
		}
		#endregion

		#region Basic Operations
		/// <summary>
		/// The flag makes OnAdd skip both ComponentChanging and ComponentChanged. Both are
		/// raised once below, after the first button exists, and selection is then forced to index
		/// 0.
		/// </summary>
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);

			try
			{
				m_addingOnInitialize	= true;
				OnAdd();
			}
			finally
			{
				m_addingOnInitialize	= false;
			}

			MemberDescriptor itemsMember	= TypeDescriptor.GetProperties (base.Component)["Items"];
			RaiseComponentChanging (itemsMember);
			RaiseComponentChanged (itemsMember, null, null);

			TabBar tabBar	= (TabBar)base.Component;
			
			if (tabBar	!= null)
			{
				tabBar.SelectedIndex	= 0;
			}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Lets the designer work out which resize handles to show, based on the control's
			// docking and autosize settings.
			AutoResizeHandles		= true;

			TabBar bar				= component as TabBar;
			
			ISelectionService ss	= (ISelectionService)GetService(typeof(ISelectionService));
			if (ss != null)
			{
				ss.SelectionChanged	+= new EventHandler(OnSelectionChanged);
			}

			if (bar != null)
			{
				bar.SelectedIndexChanged	+= new EventHandler(OnTabSelectedIndexChanged);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ISelectionService ss	= (ISelectionService)GetService(typeof(ISelectionService));
				if (ss != null)
				{
					ss.SelectionChanged	-= new EventHandler(OnSelectionChanged);
				}

				// Looks up the designed control as a TabControl, which is a different lookup from
				// the TabBar cast used when subscribing in Initialize.
				TabControl tabControl	= Control as TabControl;

				if (tabControl != null)
				{
					tabControl.SelectedIndexChanged	-= new EventHandler(OnTabSelectedIndexChanged);
				}
			}

			base.Dispose(disposing);
		}

		protected override bool	GetHitTest(Point point)
		{
			TabBar bar	= (TabBar)Control;

			// When the bar itself is selected, a click outside its DisplayRectangle goes to the
			// control instead of the designer. The screen point is first converted to client
			// coordinates. In every other case the designer handles the mouse.
			if (m_tabControlSelected==true)
			{
            	Point windowsControlPoint	= Control.PointToClient (point);
           		return (bar.DisplayRectangle.Contains(windowsControlPoint)==false);
			}

			return false;
		}

		private int	SelectedIndex
		{
			get {return m_persistedSelectedIndex;}
			set {m_persistedSelectedIndex	= value;}
		}
		#endregion

		#region Aux Ops
		private void	OnAdd()
		{
			TabBar bar	= (TabBar)Component;

			IDesignerHost dh	= (IDesignerHost)GetService(typeof(IDesignerHost));
			if (dh != null)
			{
				// If the checkout is cancelled, the add is dropped without any change, and other
				// checkout failures are rethrown. The transaction is committed in the finally
				// block, even if the body throws, so the whole add is a single undo step.
				DesignerTransaction dt	= null;

				try
				{
					dt = dh.CreateTransaction("Add tab button to " + base.Component.Site.Name);
				}
				catch (CheckoutException ce)
				{
					if (ce == CheckoutException.Canceled) 
						return; 
					
					throw ce;
				}

				try
				{
					MemberDescriptor itemsMember	= TypeDescriptor.GetProperties (Component)["Items"];
					TabButtonCollection items		= bar.Items;

					// Creating the button through the host sites it and gives it a unique Name,
					// which is then copied into its Text when both properties exist.
					TabButton component				= (TabButton)dh.CreateComponent(typeof(TabButton));

					// During initialization both the changing and the changed notifications are
					// left to InitializeNewComponent.
					if (m_addingOnInitialize==false)
					{
						RaiseComponentChanging (itemsMember);
					}

					string name						= null;
					PropertyDescriptor pdName		= TypeDescriptor.GetProperties (component)["Name"];
					if ((pdName!=null) && (pdName.PropertyType == typeof (string)))
					{
						name	= (string)pdName.GetValue (component);
					}

					if (name!=null)
					{
						PropertyDescriptor pdText	= TypeDescriptor.GetProperties (component)["Text"];
						if (pdText!=null)
						{
							pdText.SetValue (component, name);
						}
					}

					// Visual-style back colour is turned on only when the property is a writable,
					// browsable bool.
					PropertyDescriptor pdVSB		= TypeDescriptor.GetProperties (component)["UseVisualStyleBackColor"];
					if ((pdVSB!=null) && (pdVSB.PropertyType == typeof (bool)) && (pdVSB.IsReadOnly==false) && (pdVSB.IsBrowsable==true))
					{
						pdVSB.SetValue (component, true);
					}

					// Selecting the new button makes it the bar's current tab, which can raise
					// SelectedIndexChanged and run OnTabSelectedIndexChanged.
					bar.Items.Add(component);
					bar.SelectedItem	= component;

					if (m_addingOnInitialize==false)
					{
						RaiseComponentChanged (itemsMember, items, bar.Items);
					}
				}
				finally
				{
					if (dt != null)
					{
						dt.Commit();
					}
				}
			}
		}

		private void	OnRemove()
		{
			TabBar bar		= (TabBar)Component;
			// With no bar or no items there is nothing to remove, so the method returns before any
			// transaction is opened.
			if ((bar == null) || (bar.Items.Count == 0))
			{
				return;
			}

			MemberDescriptor itemsMember	= TypeDescriptor.GetProperties (Component)["Items"];
			// The button removed is always the bar's currently selected one.
			TabButton component				= (TabButton)bar.SelectedItem;

			IDesignerHost dh				= (IDesignerHost)GetService(typeof(IDesignerHost));
			if (dh != null)
			{
				DesignerTransaction dt	= null;

				try
				{
					dt	= dh.CreateTransaction("Remove tab button from " + base.Component.Site.Name);
					// Changing is raised inside the same try block as transaction creation, so a
					// cancelled checkout returns before anything is modified.
					RaiseComponentChanging (itemsMember);
				}
				catch (CheckoutException ce)
				{
					if (ce == CheckoutException.Canceled) 
						return; 
					
					throw ce;
				}

				try
				{
					bar.Items.Remove(component);
					// The button is detached from Items before the host destroys it, so it leaves
					// both the collection and the design surface.
					dh.DestroyComponent(component);

					RaiseComponentChanged (itemsMember, null, null);
				}
				finally
				{
					if (dt != null)
					{
						dt.Commit();
					}
				}
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			ISelectionService ss	= (ISelectionService)GetService(typeof(ISelectionService));
			// Reset first, so the flag stays true only when the bar is in the selection and no
			// button in the bar is.
			m_tabControlSelected	= false;
			
			if (ss != null)
			{
				ICollection selection	= ss.GetSelectedComponents();
				TabBar bar				= (TabBar)Component;

				foreach (object comp in selection)
				{
					if (comp == bar)
					{
						m_tabControlSelected	= true;
					}

					// For example, selecting a control nested inside a button of this bar finds
					// that button through the parent walk. The bar then shows that tab, the flag
					// is cleared, and the loop stops.
					TabButton newItem		= GetTabButtonOfComponent(comp);
					if ((newItem != null) && (newItem.Parent == bar))
					{
						m_tabControlSelected	= false;
						
						bar.SelectedItem		= newItem;
						break;
					}
				}
			}
		}

		private void OnTabSelectedIndexChanged(object sender, EventArgs e)
		{
			ISelectionService ss	= (ISelectionService)GetService(typeof(ISelectionService));
			
			if (ss != null)
			{
				ICollection selection	= ss.GetSelectedComponents();
				TabBar bar				= (TabBar)Component;

				Boolean ok	= false;
				// Checks whether the designer already has the bar's current button, or a child of
				// it, selected.
				foreach (object comp in selection)
				{
					TabButton newItem	= GetTabButtonOfComponent(comp);
					
					if ((newItem != null) && (newItem.Parent == bar) && (newItem == bar.SelectedItem))
					{
						ok	= true;
						break;
					}
				}

				if (ok==false)
				{
					// If not, selection moves to the bar itself, so the property grid never shows
					// a button that is no longer the active tab.
					ss.SetSelectedComponents(new object[] {Component});
				}
			}
		}

		/// <summary>
		/// Returns null when no tab is selected, when there is no designer host, or when the tab's
		/// designer is not a TabButtonDesigner.
		/// </summary>
		private TabButtonDesigner	GetSelectedTabButtonDesigner()
		{
			TabButtonDesigner designer	= null;

			TabBar bar					= (TabBar)Component;
			TabButton tab				= (TabButton)bar.SelectedItem;
			if (tab != null)
			{
				IDesignerHost host = (IDesignerHost) GetService (typeof (IDesignerHost));
				if (host != null)
				{
					designer	= host.GetDesigner (tab) as TabButtonDesigner;
				}
			}

			return designer;
		}
		#endregion

		#region Aux Static Operations
		internal static TabButton GetTabButtonOfComponent(object comp)
		{
			// Walks up the parent chain from the component to its nearest TabButton ancestor, the
			// component itself included. It returns null for non-controls or when no ancestor is a
			// TabButton.
			if (!(comp is System.Windows.Forms.Control))
				return null;

			System.Windows.Forms.Control c = (System.Windows.Forms.Control)comp;

			while (!(c is TabButton) && c != null)
				c = c.Parent;

			return (TabButton)c;
		}
		#endregion

		#region Inner Class - TabBarActionList
		public class TabBarActionList : DesignerActionList
		{
			#region Private Members
			TabBar m_tabBarControl;
			TabBarDesigner m_designer;
			#endregion

			#region Constructors
			public TabBarActionList(IComponent component, TabBarDesigner designer) : base(component)
			{
				m_tabBarControl = component as TabBar;
				m_designer		= designer;
			}
			#endregion

			#region Actions
			public void AddTab()
			{
				m_designer.OnAdd();
			}

			public void RemoveTab()
			{
				m_designer.OnRemove();
			}
			#endregion

			#region Item Definition
			public override DesignerActionItemCollection GetSortedActionItems()
			{
				// The method names passed here must match AddTab and RemoveTab, because the
				// smart-tag panel invokes them by name. The final true also lists each item as a
				// designer verb.
				DesignerActionItemCollection	items	= new DesignerActionItemCollection();
				
				items.Add(new DesignerActionHeaderItem("Tab Buttons Management"));

				items.Add
					(
						new DesignerActionMethodItem
						(
							this, 
							"AddTab", 
							"Add Tab Button",
							"Tab Buttons Management",
							"Add a tab button in the tab bar.", 
							true
						)
					);
				
				items.Add
					(
						new DesignerActionMethodItem
						(
							this, "RemoveTab",
							"Remove Tab Button",
							"Tab Buttons Management",
							"Remove a tab button in the tab bar.",
							true
						)
					);

				return items;
			}
			#endregion
		}
		#endregion
	}
}
