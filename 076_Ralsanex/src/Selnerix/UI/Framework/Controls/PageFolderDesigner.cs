namespace Ralsanex.Selnerix.UI.Framework.Controls {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	
	
	/// <summary>
	/// Design-time behaviour for PageFolder: adds a first page on drop, adds or removes pages
	/// inside undoable transactions, selects the page that holds the picked component and decides
	/// which clicks the control handles itself.
	/// </summary>
	internal class PageFolderDesigner : ParentControlDesigner {
		
		// variables
		private int m_persistedSelectedIndex = -1;
		/// <summary>
		/// True only while InitializeNewComponent runs OnAdd; OnAdd then leaves both the changing
		/// and changed notifications to InitializeNewComponent.
		/// </summary>
		private bool m_addingOnInitialize = false;
		/// <summary>
		/// Set only when the folder itself is selected and no page inside it is; GetHitTest reads
		/// it.
		/// </summary>
		private bool m_tabControlSelected = false;
		
		
		// pre filter properties
		protected override void PreFilterProperties(System.Collections.IDictionary properties) {
			// call base
			base.PreFilterProperties(properties);
			// properties to remap
			string[] remapped = new string[] { "SelectedIndex" };
			// No extra attributes, so the remapped property keeps the attributes of the one it
			// replaces.
			Attribute[] attributes = new Attribute[] { };
			// enumerate
			for (int i = 0; i < remapped.Length; i++) {
				// get the property descriptors
				PropertyDescriptor property = (PropertyDescriptor)properties[remapped[i]];
				// check
				if (property != null) {
					// create a new replacement property
					properties[remapped[i]] = TypeDescriptor.CreateProperty(typeof(PageFolderDesigner), property, attributes);
				}
			}
		}
		
		
		// on add
		private void OnAdd() {
			// cast
			PageFolder control = (PageFolder)Component;
			// get the designer host service
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			// check
			if (host != null) {
				// try setting the collection to changed
				DesignerTransaction transaction = null;
				// The outer finally commits only a transaction that was created, so a cancelled
				// checkout returns before anything changes and commits nothing.
				try {
					// Only a cancelled checkout is swallowed; any other checkout failure is
					// rethrown.
					try {
						// create the transaction
						transaction = host.CreateTransaction("Add page folder item to " + Component.Site.Name);
					} catch (CheckoutException e) {
						// check
						if (e != CheckoutException.Canceled) {
							// let it go
							throw e;
						} else {
							// exit
							return;
						}
					}
					// get the property descriptor
					MemberDescriptor member = TypeDescriptor.GetProperties(Component)["Items"];
					// get the collection
					PageFolderItemsCollection items = control.Items;
					// create the new object
					PageFolderItem item = (PageFolderItem)host.CreateComponent(typeof(PageFolderItem));
					// check
					if (!m_addingOnInitialize) {
						// raise changing
						RaiseComponentChanging(member);
					}
					// get the name of the control
					string name = null;
					// get the name property
					PropertyDescriptor nameProperty = TypeDescriptor.GetProperties(item)["Name"];
					// check
					if ((nameProperty != null) && (nameProperty.PropertyType == typeof(string))) {
						// get the name
						name = (string)nameProperty.GetValue(item);
					}
					// check
					if (name != null) {
						// get the text property
						PropertyDescriptor textProperty = TypeDescriptor.GetProperties(item)["Text"];
						// check
						if (textProperty != null) {
							// set the value
							textProperty.SetValue(item, name);
						}
					}
					// get the use visual style backcolor
					PropertyDescriptor useVisualStyleBackColorProperty = TypeDescriptor.GetProperties(item)["UseVisualStyleBackColor"];
					// check
					if ((useVisualStyleBackColorProperty != null) && (useVisualStyleBackColorProperty.PropertyType == typeof(bool)) && (!useVisualStyleBackColorProperty.IsReadOnly) && (useVisualStyleBackColorProperty.IsBrowsable)) {
						// set the color
						useVisualStyleBackColorProperty.SetValue(item, true);
					}
					// append to items
					control.Items.Add(item);
					// set as selected
					control.SelectedItem = item;
					// check
					if (!m_addingOnInitialize) {
						// raise the compoent changed event
						RaiseComponentChanged(member, items, control.Items);
					}
				} finally {
					// commit
					if (transaction != null) {
						// Committing groups the component creation and the item change into one
						// undo step.
						transaction.Commit();
					}
				}
			}
		}

		// on remove
		private void OnRemove() {
			// check
			PageFolder control = (PageFolder)Component;
			// Removes the selected page, not the last one; id only guards against an empty
			// collection.
			if (control != null) {
				// last item
				int id = control.Items.Count - 1;
				// check
				if (id >= 0) {
					// get the property descriptor
					MemberDescriptor member = TypeDescriptor.GetProperties(Component)["Items"];
					// get the selected item
					PageFolderItem item = (PageFolderItem)control.SelectedItem;
					// get the designer host service
					IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
					// check
					if (host != null) {
						// try setting the collection to changed
						DesignerTransaction transaction = null;
						// Changing is raised inside the same try as the transaction, so a
						// cancelled checkout there also leaves without removing anything.
						try {
							try {
								// create the transaction
								transaction = host.CreateTransaction("Remove page folder item from " + Component.Site.Name);
								// raise the event
								RaiseComponentChanging(member);
							} catch (CheckoutException e) {
								// check
								if (e != CheckoutException.Canceled) {
									// let it go
									throw e;
								} else {
									// exit
									return;
								}
							}
							// remove the item
							control.Items.Remove(item);
							// destroy
							host.DestroyComponent(item);
							// raise component changed
							RaiseComponentChanged(member, null, null);
						} finally {
							// commit
							if (transaction != null) {
								// Removing the page and destroying its component form one undo
								// step.
								transaction.Commit();
							}
						}
					}
				}
			}
		}
		
		
		// on selection changed
		void OnSelectionChanged(object sender, EventArgs e) {
			// reset flag
			m_tabControlSelected = false;
			// get the selection service
			ISelectionService selectionService = (ISelectionService)GetService(typeof(ISelectionService));
			// check
			if (selectionService != null) {
				// A selected control nested at any depth inside a page selects that page, and the
				// first such page ends the loop; selecting a page also clears the folder flag.
				ICollection selectedComponents = selectionService.GetSelectedComponents();
				
				// get the component being designed
				object designedComponent = Component;
				// iterate through each selected component
				foreach (Object selectedComponent in selectedComponents) {
					// check for this component
					if (selectedComponent == designedComponent) {
						// set flag
						m_tabControlSelected = true;
					}
						
					// attempt to get item
					PageFolderItem item = GetPageFolderItemOfComponent(selectedComponent);
					// check result
					if ((item != null) && (item.Parent == designedComponent)) {
						// set flag
						m_tabControlSelected = false;
						// set item selected
						((PageFolder)designedComponent).SelectedItem = item;
						// leave loop
						break;
					}
				}
			}


		}
		
		
		// get page folder item of component
		internal static PageFolderItem GetPageFolderItemOfComponent(object comp) {
			// check
			if (!(comp is Control)) {
				// nome
				return null;
			}
			// get as control
			Control control = (Control)comp;
			// search
			while ((control != null) && !(control is PageFolderItem)) {
				// iterate
				control = control.Parent;
			}
			// check
			return (PageFolderItem)control;
		}
		
		
		// initialize
		public override void Initialize(IComponent component) {
			// call base
			base.Initialize(component);
			// set handles
			this.AutoResizeHandles = true;			
		}
		
		
		// initialize new component
		public override void InitializeNewComponent(IDictionary defaultValues) {
			// call base
			base.InitializeNewComponent(defaultValues);
			
			// add
			try {
				// set the flag
				m_addingOnInitialize = true;
				// add
				this.OnAdd();
			} finally {
				// unset flag
				m_addingOnInitialize = false;
			}
			
			// get the property descriptor
			MemberDescriptor member = TypeDescriptor.GetProperties(Component)["Items"];
			// raise changed and changing
			RaiseComponentChanging(member);
			// Raised after OnAdd so the host sees the Items change once the first page exists.
			RaiseComponentChanged(member, null, null);
			
		}
		
		
		// get hit test
		protected override bool GetHitTest(Point point) {
			// cast the control
			PageFolder control = (PageFolder)Control;
			// check flag
			if (m_tabControlSelected) {
				// convert
				Point clientPoint = this.Control.PointToClient(point);
				// return based on display rectangle
				return !(control.DisplayRectangle.Contains(clientPoint));
			} else {
				// default - test
				return false;
			}
		}
		
		
		private int SelectedIndex {
			get {
				// get the persisted index
				return m_persistedSelectedIndex;
			}
			// Only stored here; the value is never passed on to the control.
			set {
				// set the persisted index
				m_persistedSelectedIndex = value;
			}
		}
		
	}
}
