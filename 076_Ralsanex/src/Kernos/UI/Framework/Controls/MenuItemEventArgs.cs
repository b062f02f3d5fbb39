namespace Ralsanex.Kernos.UI.Framework.Controls {
	using System;

	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.UI.Framework.Controls;

	/// <summary>
	/// Event arguments object representing the event that a <see cref="IMenuItem" />
	/// has been clicked.
	/// </summary>
	public class MenuItemEventArgs : EventArgs {
		#region Member Variables
		/// <summary>
		/// Read-only, so the clicked item stays fixed for the life of these arguments and cannot be
		/// swapped by any handler.
		/// </summary>
		private readonly IMenuItem m_clickedMenuItem;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="MenuItemEventArgs"/> class.
		/// </summary>
		/// <param name="clickedMenuItem">The <seealso cref="MenuStripItem"/> that was clicked.</param>
		public MenuItemEventArgs( IMenuItem clickedMenuItem ) {
			// The value is not checked, so MenuItem returns null when null is passed in.
			m_clickedMenuItem = clickedMenuItem;
		}
		#endregion

		/// <summary>
		/// Property accessor for the <seealso cref="MenuStripItem"/> that was clicked.
		/// </summary>
		public IMenuItem MenuItem {
			get { return m_clickedMenuItem; }
		}
	}
}
