using System;
using System.Text;
using System.Collections;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Summary description for MenuItemCollection.
	/// </summary>
	public class MenuItemCollection : CollectionBase
	{
		#region Events
		/// <summary>
		/// Internal, so only code in this assembly can subscribe.
		/// </summary>
		internal event EventHandler MenuItemAdd;
		#endregion

		#region Constructor
		public MenuItemCollection()
		{
		}
		#endregion

		#region Overrides

		/// <summary>
		/// The cast throws InvalidCastException for anything that is not a MenuItem. A null passes
		/// the cast and is rejected by CollectionBase's validation.
		/// </summary>
		protected override void OnValidate (object value)
		{
			base.OnValidate ((MenuItem) value);
		}
		#endregion

		#region Public Properties
		
		public MenuItem this[int index]
		{
			get
			{
				return (MenuItem) List[index];
			}
			set
			{
				// Replacing an item goes through CollectionBase's set path, not insert, so it does
				// not raise MenuItemAdd.
				List[index] = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds a menu item to the collection.
		/// </summary>
		/// <param name="menuItem">The menu item to add.</param>
		/// <returns>The index of the menu item.</returns>
		public int Add (MenuItem menuItem)
		{
			return List.Add(menuItem);
		}

		/// <summary>
		/// Called after a menu item is added to the control.
		/// </summary>
		/// <param name="index">The index of the menu item.</param>
		/// <param name="value">The menu item that was added.</param>
		protected override void OnInsertComplete(int index, object value)
		{
			// Runs for both Add and Insert, after the item is already in the list, so handlers can
			// see it.
			this.OnMenuItemAdd (EventArgs.Empty);
			base.OnInsertComplete (index, value);
		}

		/// <summary>
		/// Removes a menu item from the collection.
		/// </summary>
		/// <param name="menuItem">The menu item to remove.</param>
		public void Remove(MenuItem menuItem)
		{
			List.Remove (menuItem);
		}

		/// <summary>
		/// Inserts a menu item into the collection.
		/// </summary>
		/// <param name="index">The index to place the menu item at.</param>
		/// <param name="menuItem">The menu item to insert.</param>
		public void Insert (int index, MenuItem menuItem)
		{
			List.Insert(index, menuItem);
		}

		/// <summary>
		/// Determines if a menu item is in the collection.
		/// </summary>
		/// <param name="menuItem">The menu item in question.</param>
		/// <returns>True if the collection contains the menu item, else false.</returns>
		public bool Contains (MenuItem menuItem)
		{
			return List.Contains(menuItem);
		}

		/// <summary>
		/// Determines if a menu item is in the collection with the given text.
		/// </summary>
		/// <param name="text">The menu item text in question.</param>
		/// <returns>True if the collection contains the menu item, else false.</returns>
		public bool Contains (string text)
		{
			// Returns on the first match. String == compares ordinally and case-sensitively. A
			// null item in the list would throw here.
			foreach (MenuItem menuItem in List)
			{
				if (menuItem.Text == text)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the index of a menu item in the collection.
		/// </summary>
		/// <param name="value">The menu item to find.</param>
		/// <returns>The index of the menu item, or -1 if it was not found.</returns>
		public int IndexOf (MenuItem value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// Copies the menu items in this collection to an array.
		/// </summary>
		/// <param name="array">The array of menu items to copy to.</param>
		/// <param name="index">The index to copy to.</param>
		public void CopyTo(MenuItem[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Returns a formatted string representation of this collection.
		/// </summary>
		/// <returns>A formatted string representation of this collection.</returns>
		public override string ToString()
		{
			// Uses each item's ToString and appends "\n" after every item, including the last. An
			// empty collection gives an empty string.
			StringBuilder lineBuilder = new StringBuilder();
			foreach (MenuItem menuItem in List)
			{
				lineBuilder.Append(menuItem);
				lineBuilder.Append("\n");
			}
			return lineBuilder.ToString();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Called after a menu item is added to the collection.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnMenuItemAdd (EventArgs e)
		{
			if (this.MenuItemAdd != null)
			{
				this.MenuItemAdd (this, e);
			}
		}

		#endregion
	}
}
