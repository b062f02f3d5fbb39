/*
 * A menu entry that holds an enabled flag, a caption and a collection of child items. When the
 * child collection raises MenuItemAdd, this item raises its own MenuItemAdd with itself as sender.
 * Click is raised through PerformClick.
 */
#region Directive

using System;

#endregion // Directive

namespace Ralsanex.Kernos.Windows.Forms
{
	#region Class MenuItem
	public class MenuItem
	{
		#region Class Data

		private bool				enabled = true; 
		private MenuItemCollection	menuItems; 
		private string				text = string.Empty; 

		#endregion // Class Data

		#region Constructors

		public MenuItem()
		{
			menuItems = new MenuItemCollection(); 
			// Subscribes to the collection's MenuItemAdd event, which this item re-raises through
			// OnMenuItemAdd.
			menuItems.MenuItemAdd += new EventHandler(menuItems_MenuItemAdd); 
		}

		#endregion // Constructors
		#region Event Handling
		internal void menuItems_MenuItemAdd(object sender, EventArgs e)
		{
			OnMenuItemAdd(EventArgs.Empty); 
		}

		public event EventHandler		Click; 
		internal event EventHandler		MenuItemAdd; 

		#endregion // Event Handling

		#region Public Properties
		public MenuItemCollection MenuItems { get { return menuItems; } }

		public bool Enabled { get { return enabled; } set { enabled = value; } }

		public string Text { get { return text; } set { text = value;} }
		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Clear recurses into each child and then empties that child's collection; the children in
		/// this item's own collection remain.
		/// </summary>
		public void Clear()
		{
			for (int loop =0 ; loop < this.MenuItems.Count; loop ++)
			{
				MenuItems[loop].Clear(); 
				MenuItems[loop].MenuItems.Clear(); 
			}
		} 

		public void PerformClick()
		{
			OnClick(EventArgs.Empty);
		}

		#endregion // Public Methods

		#region Protected Methods

		protected virtual void OnClick(EventArgs e)
		{
			// The null check is needed because the event is null when nothing has subscribed.
			if (Click != null) Click(this, e); 
		}

		protected virtual void OnMenuItemAdd(EventArgs e)
		{
			// Raised with this item as sender, not the collection, so subscribers see which menu
			// item received the child.
			if (MenuItemAdd != null) MenuItemAdd(this, e); 
		}

		#endregion // Protected Methods
	}
	#endregion // Class MenuItem
} // namespace Ralsanex.Kernos.Windows.Forms
