/*
 * Stands in for the registered application buttons service so that four application buttons
 * (close, help, about, on-screen keyboard) follow the top-level "MnuSys" menu items with the same
 * ids. BuildButtonsDictionary reads the buttons out of ApplicationButtonsManager by reflection;
 * SyncAll then matches each to a menu item, creating missing ones, wraps its action, copies
 * enabled and visible state and hooks change events. Attach must run before Detach, which restores
 * the inner service and unhooks everything. SyncAll reruns when the application layer reports
 * "MnuSys" modified after startup, and when the information or keyboard action is replaced.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using KFU = Ralsanex.Kernos.Framework.Core;
using KUF = Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <exclude />
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class ProxyAppButtonsService : IApplicationButtonsService
	{
		/// <summary>
		/// Keyed by menu item id such as "MnuItmClose"; filled once in the constructor, and every
		/// later lookup relies on these four keys.
		/// </summary>
		private readonly Dictionary<object, IActionExecutingToolBarItem> appButtonsDict = new Dictionary<object, IActionExecutingToolBarItem>();
		/// <summary>
		/// The service that was registered before the proxy; property calls forward to it and
		/// Detach registers it again.
		/// </summary>
		private readonly IApplicationButtonsService cuifAppButtonsSvc;
		/// <summary>
		/// Exactly the menu items whose events are currently hooked, so SyncAll and Detach can
		/// unhook the same set.
		/// </summary>
		private readonly List<MenuItem> wellKnownMenuItems = new List<MenuItem>();
		/// <summary>
		/// Set for the whole of SyncAll so OnLayerModified ignores layer changes that SyncAll
		/// itself causes by adding menu items.
		/// </summary>
		private bool isSynchronizing;

		private ProxyAppButtonsService()
		{
			// Runs inside Attach before the Unregister call, so this still resolves to the
			// original service rather than the proxy.
			this.cuifAppButtonsSvc = Context.Get<IApplicationButtonsService>();
			this.BuildButtonsDictionary();
			// Layer changes are only hooked once the application has started, through
			// OnApplicationStarted.
			Context.ApplicationService.ApplicationStarted += OnApplicationStarted;
		}

		internal static void Attach()
		{
			var proxySvc = new ProxyAppButtonsService();
			Context.Unregister(KUF.ApplicationServices.ApplicationButtonsService);
			Context.Register(proxySvc, typeof(KUF.IApplicationButtonsService), KUF.ApplicationServices.ApplicationButtonsService);
			// First sync happens only after registration, so anything resolving the service during
			// the sync already gets the proxy.
			proxySvc.SyncAll();
		}

		internal static void Detach()
		{
			// The cast requires Attach to have registered the proxy; otherwise it throws
			// InvalidCastException.
			var proxySvc = (ProxyAppButtonsService)Context.Get<IApplicationButtonsService>();
			Context.Unregister(KUF.ApplicationServices.ApplicationButtonsService);
			Context.Register(proxySvc.cuifAppButtonsSvc, typeof(KUF.IApplicationButtonsService), KUF.ApplicationServices.ApplicationButtonsService);

			Context.ApplicationService.ApplicationStarted -= proxySvc.OnApplicationStarted;
			var app = MainApplication.Instance;
			if (app != null)
			{
				app.LayerModified -= proxySvc.OnLayerModified;
			}

			foreach (var wellKnownMenuitem in proxySvc.wellKnownMenuItems)
			{
				wellKnownMenuitem.EnabledChanged -= proxySvc.OnMenuItemEnabledChanged;
				wellKnownMenuitem.VisibleChanged -= proxySvc.OnMenuItemVisibleChanged;
			}

			// The help button's EnabledChanged handler, hooked once in BuildButtonsDictionary, is
			// removed last.
			proxySvc.wellKnownMenuItems.Clear();
			((Control)proxySvc.appButtonsDict["MnuItmHelp"]).EnabledChanged -= proxySvc.OnHelpAppButtonEnabledChanged;
		}

		#region Explicit implementation of IApplicationButtonsService

		KFU.Action IApplicationButtonsService.InformationButtonAction
		{
			get { return this.cuifAppButtonsSvc.InformationButtonAction; }

			set
			{
				// The wrapper around the old action is detached first; SyncAll then wraps the
				// button's action again if it is no longer a CuifAndCatalogAction.
				var act = appButtonsDict["MnuItmAbout"].Action as CuifAndCatalogAction;
				if (act != null)
				{
					act.Detach();
				}

				this.cuifAppButtonsSvc.InformationButtonAction = value;
				this.SyncAll();
			}
		}

		KFU.Action IApplicationButtonsService.KeyboardButtonAction
		{
			get { return this.cuifAppButtonsSvc.KeyboardButtonAction; }

			set
			{
				var act = appButtonsDict["MnuItmVKeyb"].Action as CuifAndCatalogAction;
				if (act != null)
				{
					act.Detach();
				}

				this.cuifAppButtonsSvc.KeyboardButtonAction = value;
				this.SyncAll();
			}
		}

		KUF.ApplicationButtonsMode IApplicationButtonsService.Mode
		{
			get { return this.cuifAppButtonsSvc.Mode; }
			set { this.cuifAppButtonsSvc.Mode = value; }
		}

		#endregion Explicit implementation of IApplicationButtonsService

		#region Event Handlers

		private void OnApplicationStarted(object sender, EventArgs e)
		{
			var app = MainApplication.Instance;
			app.LayerModified += OnLayerModified;
		}

		private void OnLayerModified(object sender, ModifiedObjectsEventArgs e)
		{
			// Only changes that touch "MnuSys" matter; others are ignored.
			if (!this.isSynchronizing && e.Objects.Contains("MnuSys"))
			{
				this.SyncAll();
			}
		}

		private void OnHelpAppButtonEnabledChanged(object sender, EventArgs e)
		{
			var helpAppButton = appButtonsDict["MnuItmHelp"];
			if (helpAppButton != null)
			{
				var helpMenuItem = MainApplication.Instance.FindMenuItem("MnuItmHelp");
				if (helpMenuItem != null)
				{
					// For help the direction is reversed: the button's enabled state is pushed to
					// the menu item.
					helpMenuItem.Enabled = helpAppButton.Enabled;
				}
			}
		}

		private void OnMenuItemEnabledChanged(object sender, EventArgs e)
		{
			this.UpdateButtonEnabledAndVisible(sender as MenuItem);
		}

		private void OnMenuItemVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateButtonEnabledAndVisible(sender as MenuItem);
		}

		#endregion Event Handlers

		private void SyncAll()
		{
			this.isSynchronizing = true;

			// Disconnect menu items event handlers.
			foreach (var wellKnownMenuitem in wellKnownMenuItems)
			{
				wellKnownMenuitem.EnabledChanged -= OnMenuItemEnabledChanged;
				wellKnownMenuitem.VisibleChanged -= OnMenuItemVisibleChanged;
			}

			wellKnownMenuItems.Clear();

			// Collect all known app menu items - the one that have no parent
			var menuItemDict = new Dictionary<object, MenuItem>();
			// Only items with no parent are kept; if two share an id, the later one wins.
			foreach (var menuItem in MainApplication.Instance.GetAllMenuItems("MnuSys"))
			{
				if (menuItem.Parent == null)
				{
					menuItemDict[menuItem.MenuItemId] = menuItem;
				}
			}

			// Match collected buttons and menu items and sync
			var appBuilderSvc = Context.ApplicationBuilderService;
			// The finally block guarantees EndUpdate and the flag reset even if creating a menu
			// item throws.
			try
			{
				appBuilderSvc.BeginUpdate();
				foreach (var appButtonId in appButtonsDict.Keys)
				{
					var appButton = appButtonsDict[appButtonId];
					MenuItem menuItem;
					if (!menuItemDict.TryGetValue(appButtonId, out menuItem))
					{
						// A button with no matching menu item gets a new Command item under
						// "MnuSys", which raises a layer change that isSynchronizing suppresses.
						menuItem = appBuilderSvc.CreateMenuItem("MnuSys", appButtonId, null, MenuItemType.Command);
						appBuilderSvc.AddMenuItem(menuItem);
					}

					// The type check keeps repeated syncs from wrapping an already wrapped action
					// again.
					if (!(appButton.Action is CuifAndCatalogAction))
					{
						appButton.Action = new CuifAndCatalogAction(appButton.Action, menuItem);
					}

					this.wellKnownMenuItems.Add(menuItem);

					// Help is skipped because its enabled state is driven from the button side.
					if (appButtonId.ToString() != "MnuItmHelp")
					{
						appButton.Enabled = menuItem.Enabled;
					}

					((Control)appButton).Visible = menuItem.Visible;
				}
			}
			finally
			{
				appBuilderSvc.EndUpdate();
				this.isSynchronizing = false;
			}

			// Handlers are reattached only after all state is copied, so the assignments above
			// never trigger UpdateButtonEnabledAndVisible.
			foreach (MenuItem wellKnownMenuitem in this.wellKnownMenuItems)
			{
				wellKnownMenuitem.EnabledChanged += OnMenuItemEnabledChanged;
				wellKnownMenuitem.VisibleChanged += OnMenuItemVisibleChanged;
			}
		}

		private void UpdateButtonEnabledAndVisible(MenuItem menuItem)
		{
			IActionExecutingToolBarItem button;
			// A sender that is not a MenuItem, or whose id is not one of the four keys, is
			// ignored.
			if ((menuItem != null) && this.appButtonsDict.TryGetValue(menuItem.MenuItemId, out button))
			{
				var cnt = (Control)button;
				if (menuItem.MenuItemId.ToString() != "MnuItmHelp")
				{
					cnt.Enabled = menuItem.Enabled;
				}
				cnt.Visible = menuItem.Visible;
			}
		}

		private void BuildButtonsDictionary()
		{
			// Reflection reads private fields of ApplicationButtonsManager, so the wrapped service
			// must be that type.
			var appButtonsMgr = this.cuifAppButtonsSvc as ApplicationButtonsManager;
			this.appButtonsDict.Clear();

			Type appButtonsMgrType = typeof(ApplicationButtonsManager);
			ActionExecutingToolBarItem appButton;

			// Exit app button 
			appButton = appButtonsMgrType.GetField(
				"m_exitButton",
				BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(appButtonsMgr) as ActionExecutingToolBarItem;

			// The button name is set to the menu item id so both share one identifier.
			appButton.Name = "MnuItmClose";
			this.appButtonsDict["MnuItmClose"] = appButton;

			DisableCausesValidation(appButton);

			// Help app button
			appButton = typeof(ApplicationButtonsManager).GetField(
				"m_helpButton",
				BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(appButtonsMgr) as ActionExecutingToolBarItem;

			appButton.Name = "MnuItmHelp";
			this.appButtonsDict["MnuItmHelp"] = appButton;

			DisableCausesValidation(appButton);

			((Control)appButton).EnabledChanged += OnHelpAppButtonEnabledChanged;

			// About app button
			appButton = typeof(ApplicationButtonsManager).GetField(
				"m_informationButton",
				BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(appButtonsMgr) as ActionExecutingToolBarItem;

			appButton.Name = "MnuItmAbout";
			this.appButtonsDict["MnuItmAbout"] = appButton;

			DisableCausesValidation(appButton);

			// On screen keyboard app button
			appButton = typeof(ApplicationButtonsManager).GetField(
				"m_keyboardButton",
				BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(appButtonsMgr) as ActionExecutingToolBarItem;

			appButton.Name = "MnuItmVKeyb";
			this.appButtonsDict["MnuItmVKeyb"] = appButton;

			DisableCausesValidation(appButton);
		}

		/// <summary>
		/// Walks from the control up through every parent, clearing CausesValidation so moving
		/// focus to these buttons raises no Validating event.
		/// </summary>
		private void DisableCausesValidation(Control control)
		{
			while (control != null)
			{
				control.CausesValidation = false;
				control = control.Parent;
			}
		}
	}
}
