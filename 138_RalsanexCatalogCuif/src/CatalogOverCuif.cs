using Ralsanex.Kernos.Framework.Core;

// This file provides the action classes that combine catalog menu items with shipped Cuif actions.

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// This class stores a catalog defined action.
	/// Clicking the catalog item of this class executes the Cuif action.
	/// </summary>
	internal class CatalogOverCuifAction
	{
		private readonly MenuItem catalogMenuItem;
		private readonly Action cuifAction;

		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogOverCuifAction"/> class.
		/// </summary>
		/// <param name="cuifAction">The CUIF action.</param>
		/// <param name="catalogItem">The catalog item.</param>
		internal CatalogOverCuifAction(Action cuifAction, MenuItem catalogItem)
		{
			this.cuifAction = cuifAction;
			this.catalogMenuItem = catalogItem;
			// Clicking the catalog item runs the Cuif action; the subscription holds this object
			// alive until Detach is called.
			this.catalogMenuItem.Click += catalogMenuItem_Click;
		}

		/// <summary>
		/// Detaches the CUIF and catalog items in this action.
		/// </summary>
		internal void Detach()
		{
			this.catalogMenuItem.Click -= catalogMenuItem_Click;
		}

		/// <summary>
		/// Handles the Click event of the catalogMenuItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void catalogMenuItem_Click(object sender, System.EventArgs e)
		{
			// A null Cuif action makes the click do nothing.
			if (null != cuifAction)
			{
				cuifAction.Execute();
			}
		}
	}

	/// <summary>
	/// This class stores both the CUIF action and the catalog defined action.
	/// Clicking an instance of this class executes the catalog item and 
	/// executes the Cuif action after.
	/// </summary>
	internal class CuifAndCatalogAction : Action
	{
		private readonly MenuItem catalogMenuItem;
		private readonly Action cuifAction;

		/// <summary>
		/// Initializes a new instance of the <see cref="CuifAndCatalogAction"/> class.
		/// </summary>
		/// <param name="cuifAction">The CUIF action.</param>
		/// <param name="menuItem">The menu item.</param>
		internal CuifAndCatalogAction(Action cuifAction, MenuItem menuItem)
		{
			this.cuifAction = cuifAction; 
			this.catalogMenuItem = menuItem;
			this.catalogMenuItem.Click += new System.EventHandler(OnCatalogMenuItemClick);
		}

		/// <summary>
		/// Launches the execute of the catalog and when complete, of the CUIF.
		/// </summary>
		public override void Execute()
		{
			// Runs the catalog item; the Cuif action follows only if Execute raises Click, which
			// is where OnCatalogMenuItemClick is attached.
			this.catalogMenuItem.Execute();
		}

		/// <summary>
		/// Detaches the CUIF and catalog items in this action.
		/// </summary>
		internal void Detach()
		{
			// A new delegate over the same target and method is equal to the one attached, so this
			// unsubscribes it.
			this.catalogMenuItem.Click -= new System.EventHandler(this.OnCatalogMenuItemClick);
		}

		/// <summary>
		/// Event handler that runs the cuif action when the catalog menu item has been executed. 
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnCatalogMenuItemClick(object sender, System.EventArgs e)
		{
			if (null != cuifAction)
			{
				cuifAction.Execute();
			}
		}
	}

	/// <summary>
	/// This class stores the catalog defined action that replaces a Cuif action.
	/// Executing an instance of this class executes the catalog item.
	/// </summary>
	internal class CuifOverCatalogAction : Action
	{
		private readonly MenuItem catalogItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="CuifOverCatalogAction"/> class.
		/// </summary>
		/// <param name="catalogItem">The catalog item.</param>
		internal CuifOverCatalogAction(MenuItem catalogItem)
		{
			this.catalogItem = catalogItem;
		}

		/// <summary>
		/// Executes the catalog item.
		/// </summary>
		public override void Execute()
		{
			// Only the catalog item runs; no Cuif action is held by this class.
			this.catalogItem.Execute();
		}
	}
}
