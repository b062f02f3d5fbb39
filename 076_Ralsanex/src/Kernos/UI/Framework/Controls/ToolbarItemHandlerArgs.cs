namespace Ralsanex.Kernos.UI.Framework.Controls {
	using System;

	using Ralsanex.Kernos.UI.Framework.Controls;

	/// <summary>
	/// Event arguments used when a <see cref="IToolBarItem" /> gets clicked.
	/// </summary>
	public sealed class ToolbarItemHandlerArgs : EventArgs {
		/// <summary>
		/// Set once in the constructor and never changed, so every handler sees the same item.
		/// </summary>
		private readonly IToolBarItem m_toolBarItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolbarItemHandlerArgs"/> class.
		/// </summary>
		/// <param name="button">
		/// The <see cref="IToolBarItem" /> that was clicked.
		/// </param>
		public ToolbarItemHandlerArgs(IToolBarItem button) {
			// A null item is stored as is, so handlers must allow for it.
			m_toolBarItem = button;
		}

		/// <summary>
		/// Read-only property that provides access to the <see cref="IToolBarItem" /> that was clicked.
		/// </summary>
		public IToolBarItem ToolBarItem {
			get { return m_toolBarItem; }
		}
	}
}
