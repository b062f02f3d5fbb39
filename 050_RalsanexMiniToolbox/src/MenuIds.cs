/*
 * Keeps six menu item identifiers in process-wide static fields, so code that creates the menu
 * items can store their IDs and other code can read them back later. Each property is a plain read
 * and write of its field, with no locking and no check. The last assignment wins, and a read
 * before any assignment returns the default value of MenuItemID.
 */
namespace Ralsanex.MiniToolbox {
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using Ralsanex.Cfw;
	using Ralsanex.Cfw.Licensing;
	using Ralsanex.Cfw.UI;
	using Ralsanex.Cfw.UI.Controls;
	using Ralsanex.Kernos.Operation.Main;
	using Ralsanex.Kernos.Platform.ApplicationLauncher;
	using Ralsanex.Kernos.Platform.Configuration.Sections;
	using Ralsanex.Kernos.Platform.Diagnostics;
	using Ralsanex.Kernos.Platform.Main;
	using Ralsanex.Kernos.Platform.Policy;
	using Ralsanex.Kernos.Platform.Update;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Dialogs.Update;
	using Ralsanex.Kernos.UI.Framework.Views;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.UI.Framework.Properties;
	using Ralsanex.Kernos.Framework.Core;

	using System.Drawing.Imaging;
	using Ralsanex.Kernos.Operation;
    using Ralsanex.Kernos;
	using Ralsanex.Kernos.Platform.PackageManager;
	using Ralsanex.Kernos.Gui;

    public static class MenuIds {
		/// <summary>
		/// Shared by all threads and callers; nothing here resets these fields, so a value stays
		/// until it is overwritten.
		/// </summary>
		private static MenuItemID menuItemPowerMeterId;
		private static MenuItemID menuItemFiberScopeId;
		private static MenuItemID menuItemFileManagerId;
		private static MenuItemID menuItemSetupId;
	    private static MenuItemID menuItemSystemSettingsId;
        private static MenuItemID menuItemSystemInfoId;

		/// <summary>
		/// The setter accepts any value, including one already held by another property; nothing
		/// makes the six IDs differ.
		/// </summary>
		public static MenuItemID MenuItemPowerMeterId {
			get { return MenuIds.menuItemPowerMeterId; }
			set { MenuIds.menuItemPowerMeterId = value; }
		}
		public static MenuItemID MenuItemFiberScopeId {
			get { return MenuIds.menuItemFiberScopeId; }
			set { MenuIds.menuItemFiberScopeId = value; }
		}
		public static MenuItemID MenuItemFileManagerId {
			get { return MenuIds.menuItemFileManagerId; }
			set { MenuIds.menuItemFileManagerId = value; }
		}
		public static MenuItemID MenuItemSetupId {
			get { return MenuIds.menuItemSetupId; }
			set { MenuIds.menuItemSetupId = value; }
		}
		public static MenuItemID MenuItemSystemSettingsId {
			get { return MenuIds.menuItemSystemSettingsId; }
			set { MenuIds.menuItemSystemSettingsId = value; }
		}
        public static MenuItemID MenuItemSystemInfoId {
            get { return MenuIds.menuItemSystemInfoId; }
            set { MenuIds.menuItemSystemInfoId = value; }
        }
	}
}
