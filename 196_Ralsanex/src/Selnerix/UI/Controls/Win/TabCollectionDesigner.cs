using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Collections;
using System.Windows.Forms;


namespace Ralsanex.Selnerix.UI.Controls.Win
{
	/// <summary>
	/// Keeps the tab collection in step with tabs the user adds or deletes on the design surface.
	/// </summary>
	internal class TabCollectionDesigner : ControlDesigner
	{
		private XTabStrip m_tabStrip;
					
		// Inizialize
		public override void Initialize(IComponent component) 
		{
			base.Initialize (component);
			// Comunicates the object that's in design...
			this.m_tabStrip = component as XTabStrip;
			
			IComponentChangeService ccs = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			// Listens to every component change in the designer host, not only those of this
			// strip.
			ccs.ComponentRemoving += new ComponentEventHandler(c_ComponentRemoving);
			ccs.ComponentAdding += new ComponentEventHandler(c_ComponentAdding);
		}
		
		private void c_ComponentRemoving(object sender, ComponentEventArgs e)
		{			
			IComponentChangeService ccs = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			object o = new object();
			o = GetService( typeof(IDesignerHost));
			IDesignerHost dh = o as IDesignerHost;
			

			// Called when a component is being removed.
			// If it's an XTabButton, we must remove it from the XTabStrip
			// Removing TabButton
			if (e.Component is XTabButton)
			{
				XTabButton tb = e.Component as XTabButton;

				if(m_tabStrip.Tabs.Contains(tb))
				{
					// Changing/Changed around the edit lets the designer record the change to the
					// strip.
					ccs.OnComponentChanging(m_tabStrip, null);

					m_tabStrip.Tabs.Remove(tb);

					dh.DestroyComponent(tb);

					ccs.OnComponentChanged(m_tabStrip, null, null, null);
				}
			}

			// Removing TabStrip
			if(e.Component == m_tabStrip)
			{
				// This child will be removed when Disposing TabStrip
								
				for(int i = m_tabStrip.Tabs.Count; i > 0; i--)
				{
					XTabButton xtb = m_tabStrip.Tabs[i - 1] as XTabButton;
					if(xtb != null)
					{
						ccs.OnComponentChanging(m_tabStrip, null);

						m_tabStrip.Tabs.Remove(xtb);

						dh.DestroyComponent(xtb);

						ccs.OnComponentChanged(m_tabStrip, null, null, null);
					}
				}
			}
		}

		protected override void Dispose(bool disposing) 
		{
			IComponentChangeService ccs = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			ccs.ComponentRemoving -= new ComponentEventHandler(c_ComponentRemoving);
			ccs.ComponentAdding -= new ComponentEventHandler(c_ComponentAdding);

			base.Dispose(disposing);
		}
		
				
		public override ICollection AssociatedComponents 
		{
			get 
			{
				// Returning the tabs makes the designer copy or move them together with the strip.
				return m_tabStrip.Tabs;
			}
		}

		private void c_ComponentAdding(object sender, ComponentEventArgs e)
		{
			IComponentChangeService ccs = GetService(typeof(IComponentChangeService)) as IComponentChangeService; 

			// An XTabButton added while this strip or one of its children is selected gets this
			// strip's color and height and becomes its child control; it is not put into Tabs here.
			if(e.Component is XTabButton)
			{
				ISelectionService ss = GetService(typeof(ISelectionService)) as ISelectionService;
				Control selected = ss == null ? null : ss.PrimarySelection as Control;
				if(selected == null || (selected != m_tabStrip && selected.Parent != m_tabStrip))
					return;

				XTabButton xnewtab = (XTabButton)e.Component;

				ccs.OnComponentChanging(m_tabStrip, null);

				// Set Height of the XTabButton inside the Parent MinTabHeight
				xnewtab.SelectedTabColor = m_tabStrip.SelectedTabColor;
				xnewtab.Height = m_tabStrip.Height;

				// Endorse the new TabButton
				m_tabStrip.UpdateLayout();
				m_tabStrip.Controls.Add(xnewtab);
				
				ccs.OnComponentChanged(m_tabStrip, null, null, null);
			}
		}
	}
}
