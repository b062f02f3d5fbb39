using System.Collections.Generic;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The state of a Catalog menu item in the shell: enabled, visible and toggled. One state per item; focusing it
	/// executes nothing, it only marks the item as the focused one of its menu.
	/// </summary>
	internal class MenuItemState : IMenuItemState
	{
		private static readonly Dictionary<MenuItem, MenuItemState> states = new Dictionary<MenuItem, MenuItemState>();

		protected MenuItemState()
		{
			Enabled = true;
			Visible = true;
		}

		internal static MenuItemState Get(MenuItem menuItem)
		{
			MenuItemState state;
			if (!states.TryGetValue(menuItem, out state))
			{
				state = new MenuItemState();
				states.Add(menuItem, state);
			}
			return state;
		}

		/// <summary>
		/// The state that was focused last.
		/// </summary>
		internal static MenuItemState Focused { get; private set; }

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public bool Toggled { get; set; }

		public void Focus()
		{
			Focused = this;
		}
	}
}
